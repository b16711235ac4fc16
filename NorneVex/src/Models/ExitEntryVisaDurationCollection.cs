/*
 * Lists the values of the ExitEntryVisaDuration enum as searchable wrappers, with no service
 * behind them. RefreshCommand resets Result's paging numbers, clears Items and calls FetchData,
 * and LoadMoreItemsCommand advances Result.PageIndex and calls it while the page count allows.
 * FetchData takes Enum.GetValues through OnePage and keeps the outcome as Result. It then wraps
 * each value, keeps those whose name contains SearchString and sets HasNoItem.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class ExitEntryVisaDurationCollection : BaseCollection<ExitEntryVisaDurationWrapper, ExitEntryVisaDuration>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public ExitEntryVisaDurationCollection()
    {
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is null, so the wrappers carry no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh is skipped while one is flagged. The flag rises before the await and falls
        // after FetchData returns.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 with PageIndex 0 makes the load-more test 1 < 1 fail until FetchData
            // replaces Result.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared first because FetchData appends, so a second refresh would
            // otherwise list the enum values twice.
            Items.Clear();
            OnCollectionChanged();

            ExitEntryVisaDurationListPaginationParameters exitEntryVisaDurationPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ExitEntryVisaDurationParametersOrderBy.Id),
                WithRelationships = true
            };
            await FetchData(exitEntryVisaDurationPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(ExitEntryVisaDurationListPaginationParameters exitEntryVisaDurationPaginationParameters)
    {
        // The values come from the enum itself rather than from a server.
        var paginatedResult = OnePage(Enum.GetValues<ExitEntryVisaDuration>());
        // A null result shows the empty state and calls OnRelogin, and Result and Items are left
        // unchanged.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // No Data gives the empty state without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        // Whatever paging numbers OnePage put in the result now govern load-more.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new ExitEntryVisaDurationWrapper(x)))
        {
            // Every wrapper gets the collection's null details command.
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // Case is ignored by lowercasing both sides: the search "AB" matches a name "Cab"
                // because "ab" is in "cab". A null name is never kept.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts every row held across the loaded pages.
        if (Items.Count == 0)
        {
            HasNoItem = true;
        }
        else
        {
            HasNoItem = false;
        }

        NotifyPropertyChanged(nameof(HasNoItem));
        OnCollectionChanged();
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task ExecuteLoadMoreItems()
    {
        // Example: PageIndex 0 with TotalPages 1 gives 1 < 1, so nothing more is fetched; with
        // TotalPages 2, page 1 would be.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced first so the request names the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            ExitEntryVisaDurationListPaginationParameters exitEntryVisaDurationPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ExitEntryVisaDurationParametersOrderBy.Id),
                WithRelationships = true
            };
            await FetchData(exitEntryVisaDurationPaginationParameters);

            // The flag is cleared after FetchData returns.
            IsLoadingMore = false;
        }
    }
}
