/*
 * Shows the values of the ExitEntryVisaType enum as a searchable list built locally, with no
 * service. RefreshCommand zeroes Result's paging numbers, empties Items and calls FetchData, and
 * LoadMoreItemsCommand moves Result.PageIndex on and calls it again while pages remain. FetchData
 * passes Enum.GetValues through OnePage and stores the outcome as Result. It then wraps each
 * value, keeps those whose name contains SearchString and sets HasNoItem.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class ExitEntryVisaTypeCollection : BaseCollection<ExitEntryVisaTypeWrapper, ExitEntryVisaType>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public ExitEntryVisaTypeCollection()
    {
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is null, so the wrappers get no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The flag is raised before the await and lowered after FetchData returns, so an
        // overlapping refresh is skipped.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 makes the load-more test 0 + 1 < 1 false until Result is replaced.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared first because FetchData appends, so a second refresh would
            // otherwise list each value twice.
            Items.Clear();
            OnCollectionChanged();

            ExitEntryVisaTypeListPaginationParameters exitEntryVisaTypePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ExitEntryVisaTypeParametersOrderBy.Id),
                WithRelationships = true
            };
            await FetchData(exitEntryVisaTypePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(ExitEntryVisaTypeListPaginationParameters exitEntryVisaTypePaginationParameters)
    {
        // The list comes from the enum's values, not from a server.
        var paginatedResult = OnePage(Enum.GetValues<ExitEntryVisaType>());
        // A null result shows the empty state and calls OnRelogin, leaving Result and Items as
        // they were.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // Null Data shows the empty state without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        // The paging numbers now come from whatever OnePage produced.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new ExitEntryVisaTypeWrapper(x)))
        {
            // Each wrapper gets the null details command.
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // Lowercasing both sides makes the match ignore case: the search "XY" keeps a name
                // "Axyz" because "xy" is in "axyz". A null name is never kept.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts every row held.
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
        // Example: PageIndex 0 with TotalPages 1 gives 1 < 1, so nothing is fetched; with
        // TotalPages 3, page 1 would be.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced first so the request names the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            ExitEntryVisaTypeListPaginationParameters exitEntryVisaTypePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ExitEntryVisaTypeParametersOrderBy.Id),
                WithRelationships = true
            };
            await FetchData(exitEntryVisaTypePaginationParameters);

            // The flag is cleared after FetchData returns.
            IsLoadingMore = false;
        }
    }
}
