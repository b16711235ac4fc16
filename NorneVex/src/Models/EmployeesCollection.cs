/*
 * Lists employees for picking, either from IEmployeeService.Search page by page or from employees
 * already in hand. With the service, RefreshCommand resets Result's paging numbers, clears Items
 * and fetches page zero, and LoadMoreItemsCommand fetches the page after Result.PageIndex.
 * SearchAsync sets SearchString and runs a refresh. FetchData keeps the reply as Result, wraps
 * each employee, keeps those whose name contains the search text and sets HasNoItem. The list
 * constructors assign neither command nor the service.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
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
    /// <summary>
    /// This is set only by the service constructor, and FetchData is its only reader.
    /// </summary>
    private readonly IEmployeeService _service;

    /// <summary>
    /// NotifyGeneratedDetailsPageCommand is not assigned here, so FetchData hands each wrapper
    /// whatever value the base class holds.
    /// </summary>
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
        // A null sequence gives an empty list instead of an exception.
        foreach (var employee in employees ?? [])
            Items.Add(new EmployeeWrapper(employee));
    }

    /// <summary>
    /// The employees listed.
    /// </summary>
    public IEnumerable<EmployeeModel> Employees => Items.Select(e => e.Data);

    /// <summary>
    /// An empty list (a collection expression of employees fills it).
    /// </summary>
    public EmployeesCollection()
    {
    }

    /// <summary>
    /// An employee added to the list (Add, a collection expression) knows the list it is in (Parent).
    /// </summary>
    protected override void InsertItem(int index, EmployeeWrapper item)
    {
        // Parent is set before base.InsertItem, so the item is linked to this list by the time it
        // is stored.
        item.Parent = this;
        base.InsertItem(index, item);
    }

    /// <summary>
    /// Lists the employees whose name matches the text.
    /// </summary>
    public Task SearchAsync(string text)
    {
        // SearchString is set before the refresh because ExecuteRefresh copies it into the request
        // and FetchData filters on it. The returned task comes from RefreshCommand.ExecuteAsync.
        SearchString = text;
        return RefreshCommand.ExecuteAsync(null);
    }

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(EmployeeListPaginationParameters employeePaginationParameters)
    {
        var paginatedResult = await _service.Search(employeePaginationParameters);
        // A null reply shows the empty state and calls OnRelogin, with Result and Items left
        // alone.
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

        // From here the reply's paging numbers decide whether load-more may ask again.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new EmployeeWrapper(x)))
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

        // This counts rows from every loaded page, not only this one.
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
        // Example: PageIndex 0 with TotalPages 3 gives 1 < 3, so page 1 is fetched; at PageIndex
        // 2, 3 < 3 ends paging. A load-more that is already running also blocks this one.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the parameters are built so they name the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.NotifyCanExecuteChanged();

            EmployeeListPaginationParameters employeePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(EmployeeParametersOrderBy.Updated),
                WithRelationships = true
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
            // The flag is raised before the first await, which lets the check above turn away a
            // second refresh during the fetch.
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // With TotalPages at 1 the load-more test reads 1 < 1 and fails until the reply
            // replaces Result.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.NotifyCanExecuteChanged();

            // FetchData appends, so old rows must go before page zero is requested.
            Items.Clear();
            OnCollectionChanged();

            // The request asks for page zero, newest-updated first. The search text is sent to the
            // server and is also used by FetchData's own filter.
            EmployeeListPaginationParameters employeePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(EmployeeParametersOrderBy.Updated),
                WithRelationships = true
            };
            await FetchData(employeePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }
}
