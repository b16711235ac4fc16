using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
namespace NorneVex.Models;

/// <summary>
/// Paged list of the employee's violations, newest first by creation time. Pages are appended, and
/// the search is applied again on the client per page.
/// </summary>
public class EmployeeViolationCollection : BaseCollection<ViolationWrapper, ViolationModel>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private readonly IEmployeeService _service;

    public EmployeeViolationCollection(IEmployeeService service, ICommand goToDetailsCommand)
    {
        _service = service;
        // Both commands build their request from the current Result paging, so Result must be set
        // before either one runs.
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        NotifyGeneratedDetailsPageCommand = goToDetailsCommand;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // A second refresh is not started while one is flagged as running. This keeps a concurrent
        // clear from interleaving with the appends.
        if (!IsRefreshing)
        {
            IsBusy = true;
            // Paging goes back to the first page. With no results counted PageCount is 0, so load-more
            // waits until the fetched Result arrives.
            Result.PageNumber = 1;
            Result.TotalResultsCount = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            // CanExecute for load-more is re-queried against the reset values.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // FetchData appends, so Items must be emptied first to avoid duplicate rows.
            Items.Clear();
            OnCollectionChanged();

            SearchModel violationPaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };

            await FetchData(violationPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    private async Task ExecuteLoadMoreItems()
    {
        // Another page exists while PageNumber < PageCount (pages count from 1). IsLoadingMore
        // prevents parallel page requests.
        if (Result.PageNumber < Result.PageCount && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is incremented before the parameters are built from it.
            Result.PageNumber += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            SearchModel violationPaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };

            await FetchData(violationPaginationParameters);

            IsLoadingMore = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(SearchModel violationPaginationParameters)
    {
        // A null reply is treated as an expired session, so relogin is started. Null Data just
        // marks the list empty, and Result is left as is.
        var paginatedResult = await TrySearch(_service.SearchViolations(violationPaginationParameters));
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

        // Result is replaced only after validation, so a failed call keeps the old paging values.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Results.Select(x => new ViolationWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A violation matches on its type name or its status text, case-insensitively. A
                // missing type leaves only status to match on.
                if ((wrapper.Model.ViolationType != null && wrapper.Model.ViolationType.English.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Model.StatusText?.English ?? "").ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }
        }

        // HasNoItem is evaluated over all accumulated Items.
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
