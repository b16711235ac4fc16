/*
 * Lists an employee's violations from IEmployeeService.SearchViolations in pages for a bound view.
 * RefreshCommand resets the paging numbers in Result, clears Items and requests page zero, while
 * LoadMoreItemsCommand requests the page after Result.PageIndex. FetchData awaits the search
 * through TrySearch, keeps the reply as Result and wraps each violation with the details command
 * passed to the constructor. It then adds the violations matching SearchString, refreshes each
 * wrapper's status and sets HasNoItem.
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

public class EmployeeViolationCollection : BaseCollection<ViolationWrapper, ViolationModel>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private readonly IEmployeeService _service;

    public EmployeeViolationCollection(IEmployeeService service, ICommand goToDetailsCommand)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is given to each wrapper that FetchData creates, as its NotifyDetailsPageCommand.
        NotifyGeneratedDetailsPageCommand = goToDetailsCommand;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh runs only when IsRefreshing is false, and the flag is cleared after the
        // fetch.
        if (!IsRefreshing)
        {
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 keeps load-more from running (0 + 1 < 1 is false) until real counts
            // come back.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // This must come before the fetch, as FetchData adds to whatever Items already holds.
            Items.Clear();
            OnCollectionChanged();

            ViolationListPaginationParameters violationPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ViolationParametersOrderBy.CreatedAt),
                WithRelationships = true
            };

            await FetchData(violationPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    private async Task ExecuteLoadMoreItems()
    {
        // Pages are zero-based. PageIndex 0 of TotalPages 2 passes (1 < 2) and loads page 1; after
        // that 2 < 2 fails.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced first so the new parameters name the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            ViolationListPaginationParameters violationPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ViolationParametersOrderBy.CreatedAt),
                WithRelationships = true
            };

            await FetchData(violationPaginationParameters);

            // The flag is cleared after FetchData returns, so load-more calls in the meantime are
            // refused.
            IsLoadingMore = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(ViolationListPaginationParameters violationPaginationParameters)
    {
        var paginatedResult = await TrySearch(_service.SearchViolations(violationPaginationParameters));
        // A null result shows the empty state and calls OnRelogin, and Result and Items stay
        // unchanged.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // Null Data shows the empty state, with no relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new ViolationWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A violation matches on the English text of its type or its English status text,
                // both lowercased. A null status becomes "", which never contains the non-empty
                // search text, so in that case only the type can match.
                if ((wrapper.Model.ViolationType != null && wrapper.Model.ViolationType.English.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Model.StatusText?.English ?? "").ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }

            // This is called on every wrapper from the page, whether or not it was added.
            wrapper.RefreshStatus();
        }

        // This counts rows across every loaded page.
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
