/*
 * Lists the employee's leaves from IEmployeeService.SearchLeaves, page by page, for a bound view.
 * RefreshCommand resets Result's paging numbers, empties Items and requests page zero, while
 * LoadMoreItemsCommand requests the page after Result.PageIndex. FetchData awaits the search
 * through TrySearch and stores the reply as Result. It then wraps each leave with the details
 * command given to the constructor, keeps those matching SearchString and sets HasNoItem.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
namespace NorneVex.Models;

public class EmployeeLeaveCollection : BaseCollection<LeaveWrapper, LeaveModel>
{
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    private readonly IEmployeeService _service;

    public EmployeeLeaveCollection(IEmployeeService service, ICommand goToDetailsCommand)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // Each wrapper that FetchData builds gets this command as its NotifyDetailsPageCommand.
        NotifyGeneratedDetailsPageCommand = goToDetailsCommand;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh runs only while IsRefreshing is false, and it clears the flag once the fetch
        // is done.
        if (!IsRefreshing)
        {
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 makes the load-more test 0 + 1 < 1 fail until a reply brings real
            // counts.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared before the fetch because FetchData appends to what is there.
            Items.Clear();
            OnCollectionChanged();

            LeaveListPaginationParameters leavePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(LeaveParametersOrderBy.CreatedAt),
                WithRelationships = true
            };

            await FetchData(leavePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    private async Task ExecuteLoadMoreItems()
    {
        // Example: with PageIndex 0 and TotalPages 3, 1 < 3 passes and page 1 is requested; at
        // PageIndex 2, 3 < 3 fails. A load-more that is already running also blocks a new one.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced first so the request asks for the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            LeaveListPaginationParameters leavePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(LeaveParametersOrderBy.CreatedAt),
                WithRelationships = true
            };

            await FetchData(leavePaginationParameters);

            IsLoadingMore = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(LeaveListPaginationParameters leavePaginationParameters)
    {
        var paginatedResult = await TrySearch(_service.SearchLeaves(leavePaginationParameters));
        // A null result shows the empty state and starts OnRelogin, and Result and Items are not
        // touched.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // Missing Data gives the empty state without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new LeaveWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A leave matches on the English text of its leave type or its English status
                // text, both lowercased. A null status becomes an empty string, which cannot
                // contain the non-empty search text, so such a leave can match only on its type.
                if ((wrapper.Model.LeaveType != null && wrapper.Model.LeaveType.English.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Model.StatusText?.English ?? "").ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }

            // This runs for every wrapper built from the page, whether or not it passed the search
            // test.
            wrapper.RefreshStatus();
        }

        await Task.CompletedTask;

        // HasNoItem is based on all rows held, so rows from earlier pages keep it false.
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
}
