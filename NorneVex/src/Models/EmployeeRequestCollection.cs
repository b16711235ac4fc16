/*
 * Shows the employee's requests from IEmployeeService.SearchRequests in pages. RefreshCommand
 * resets Result's paging numbers, clears Items and fetches page zero, while LoadMoreItemsCommand
 * fetches the page after Result.PageIndex when one remains. FetchData awaits the search through
 * TrySearch, keeps the reply as Result and wraps each request with the constructor's details
 * command. It then adds the requests matching SearchString to Items, refreshes each wrapper's
 * status and sets HasNoItem.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class EmployeeRequestCollection : BaseCollection<RequestWrapper, RequestModel>
{
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    private readonly IEmployeeService _service;

    public EmployeeRequestCollection(IEmployeeService service, ICommand goToDetailsCommand)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // Every wrapper built in FetchData receives this as its NotifyDetailsPageCommand.
        NotifyGeneratedDetailsPageCommand = goToDetailsCommand;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh runs only while IsRefreshing is false, and the flag is cleared after the
        // fetch.
        if (!IsRefreshing)
        {
            IsBusy = true;
            Result.PageIndex = 0;
            // Setting TotalPages to 1 stops load-more (0 + 1 < 1 is false) until the reply's
            // counts arrive.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // FetchData appends, so clearing first keeps the refreshed list from repeating old
            // rows.
            Items.Clear();
            OnCollectionChanged();

            // The request names page zero, newest-created first, and also carries the search text
            // to the server.
            RequestListPaginationParameters requestPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(RequestParametersOrderBy.CreatedAt),
                WithRelationships = true
            };
            await FetchData(requestPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    private async Task ExecuteLoadMoreItems()
    {
        // Example: PageIndex 2 with TotalPages 5 gives 3 < 5, so page 3 is fetched; once PageIndex
        // is 4, 5 < 5 ends paging.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is incremented first so the new request names the following page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            RequestListPaginationParameters requestPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(RequestParametersOrderBy.CreatedAt),
                WithRelationships = true
            };
            await FetchData(requestPaginationParameters);

            // The flag is lowered only after FetchData returns, so a load-more during the fetch is
            // refused.
            IsLoadingMore = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(RequestListPaginationParameters requestPaginationParameters)
    {
        var paginatedResult = await TrySearch(_service.SearchRequests(requestPaginationParameters));

        // A null result shows the empty state and hands over to OnRelogin, leaving Result and
        // Items as they were.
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

        // Result now carries the server's PageIndex and TotalPages for the next load-more test.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new RequestWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A request matches on its type name or its status text, case-insensitively
                // through lowercasing. Requests with no type name can match only on status.
                if ((wrapper.Model.RequestTypeText != null && wrapper.Model.RequestTypeText.English.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Model.StatusText?.English ?? "").ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }
            // This runs for every wrapper from the page, even one that the search text filtered
            // out.
            wrapper.RefreshStatus();
        }

        await Task.CompletedTask;

        // Items.Count spans all loaded pages, so HasNoItem stays false once any page has added a
        // request.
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
