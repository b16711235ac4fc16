using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Paged lookup of exit-entry visa types, ordered by Id in descending order. It has no details
/// navigation, so wrappers receive a null command.
/// </summary>
public class ExitEntryVisaTypeCollection : BaseCollection<ExitEntryVisaTypeWrapper, ExitEntryVisaType>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public ExitEntryVisaTypeCollection()
    {
        // Both commands build their requests from Result's paging, which ExecuteRefresh resets.
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // Visa-type rows receive this null command, so there is no details action.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // A refresh is ignored while one is flagged as running. This keeps two clears and refills
        // from racing each other.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            // Paging goes back to the first page. With no results counted PageCount is 0, so
            // load-more waits until the fetched Result arrives.
            Result.PageNumber = 1;
            Result.TotalResultsCount = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            // CanExecute for load-more is re-queried after the reset.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared first because FetchData appends. A refresh would otherwise
            // duplicate visa types.
            Items.Clear();
            OnCollectionChanged();

            SearchModel exitEntryVisaTypePaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(exitEntryVisaTypePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(SearchModel exitEntryVisaTypePaginationParameters)
    {
        // A null reply starts relogin. Null Results marks the list empty and keeps the previous
        // Result.
        var paginatedResult = OnePage(Enum.GetValues<ExitEntryVisaType>());
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        if (paginatedResult.Results == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        // The server's paging values are taken only after both null checks pass.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Results.Select(x => new ExitEntryVisaTypeWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A visa type matches only on its name, case-insensitively. A null name is
                // skipped.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // HasNoItem is evaluated over every visa type accumulated so far.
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
        // Another page exists while PageNumber < PageCount (pages count from 1), and no load is
        // in flight.
        if (Result.PageNumber < Result.PageCount && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is incremented before the parameters read it.
            Result.PageNumber += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            SearchModel exitEntryVisaTypePaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(exitEntryVisaTypePaginationParameters);

            IsLoadingMore = false;
        }
    }
}
