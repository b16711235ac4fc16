using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Paged list of the employees the signed-in manager may pick, from the server's search by name.
/// </summary>
public class EmployeesCollection : BaseCollection<EmployeeWrapper, EmployeeModel>
{
    private readonly IEmployeeService _service;

    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    public EmployeesCollection(IEmployeeService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    /// <summary>
    /// A list of employees fetched already; it is not refreshed from the server.
    /// </summary>
    public EmployeesCollection(IEnumerable<EmployeeModel> employees)
    {
        foreach (var employee in employees ?? [])
            Items.Add(new EmployeeWrapper(employee));
    }

    /// <summary>
    /// An empty list (a collection expression of employees fills it).
    /// </summary>
    public EmployeesCollection()
    {
    }

    /// <summary>
    /// Lists the employees whose name matches the text.
    /// </summary>
    public Task SearchAsync(string text)
    {
        SearchString = text;
        return RefreshCommand.ExecuteAsync(null);
    }

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(SearchModel employeePaginationParameters)
    {
        // A null reply leads to relogin. Null Data only marks the list empty, and the existing
        // Result is kept.
        var paginatedResult = await _service.Search(employeePaginationParameters);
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

        // Result takes the server's paging values only after both null checks pass.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Results.Select(x => new EmployeeWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // An employee matches on the name shown, compared case-insensitively.
                if (wrapper.Name.ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // HasNoItem covers every accumulated row, not just this page.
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

    private async Task ExecuteLoadMoreItems()
    {
        // The next page is fetched only while PageNumber < PageCount (pages count from 1) and no
        // load is in flight.
        if (Result.PageNumber < Result.PageCount && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the request so that the parameters name the next page.
            Result.PageNumber += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.NotifyCanExecuteChanged();

            SearchModel employeePaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(employeePaginationParameters);

            IsLoadingMore = false;
        }
    }

    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // A refresh is skipped while one is flagged as running.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            // Paging is reset. No counted results block load-more until the new Result arrives.
            Result.PageNumber = 1;
            Result.TotalResultsCount = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.NotifyCanExecuteChanged();

            // The list is cleared before fetching because FetchData only appends.
            Items.Clear();
            OnCollectionChanged();

            SearchModel employeePaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(employeePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }
}
