using System.Diagnostics.CodeAnalysis;
using NorneVex.Extensions;
using Lornetia.MobileApp.Services;
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Paged employee list ordered by last update, newest first. It also listens for approval and
/// refresh messages, so the list stays in step with other screens.
/// </summary>
public class EmployeesCollection : BaseCollection<EmployeeWrapper>
{
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    public EmployeesCollection()
    {
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // The details command comes from the app's service provider, not from a constructor
        // argument. It must be registered there, or GetRequiredService throws.
        NotifyGeneratedDetailsPageCommand = ((App)Application.Current).ServiceProvider!.GetRequiredService<NotifyGeneratedDetailsRequestMessage>();
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;

        // Registration uses weak references, so it does not keep this collection alive. The
        // handler patches the matching row in place instead of refetching.
        WeakReferenceMessenger.Default.Register<AcceptClickedNotificationMessage>(this, (obj, message) =>
        {
            var idEmployeeWorkDepartment = message.Value.IdEmployeeWorkDepartment;
            var isApprove = message.Value.IsApprove;
            if (idEmployeeWorkDepartment != null)
            {
                // The row is found by its work-department id. Messages for employees that are not
                // loaded are ignored.
                var currentItem = Items.FirstOrDefault(x => x.Original.IdEmployeeWorkDepartment == idEmployeeWorkDepartment.Value);
                if (currentItem != null)
                {
                    // Only the employee's first action is updated. IsApproveString is kept as
                    // "Yes" or "No" to match the boolean.
                    var currentEmployeeAction = currentItem!.Original.EmployeeActions!.FirstOrDefault();
                    if (currentEmployeeAction != null)
                    {
                        currentEmployeeAction.IsApprove = (bool)isApprove!;
                        currentEmployeeAction.IsApproveString = (bool)isApprove ? "Yes" : "No";
                    }

                    // Both the row and the collection raise change notifications, so bound views
                    // redraw the updated approval.
                    currentItem.NotifyPropertyChanged();
                    OnCollectionChanged();
                }
            }
        });

        // Any RefreshEmployeeListMessage reloads from page 0. The refresh is started without being
        // awaited, so the handler returns before the data arrives.
        WeakReferenceMessenger.Default.Register<RefreshEmployeeListMessage>(this, (obj, message) =>
        {
            ExecuteRefresh();
        });
    }

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(EmployeeListPaginationParameters employeePaginationParameters)
    {
        // A null reply leads to relogin. Null Data only marks the list empty, and the existing
        // Result is kept.
        var paginatedResult = await EmployeeService.GetListAsync(employeePaginationParameters);
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        // Result takes the server's paging values only after both null checks pass.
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
                // An employee matches on full name or on any work department name, compared
                // case-insensitively. Unlike the other lists, there is no RefreshStatus call per
                // row.
                if ((wrapper.Employee.FullName.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Employee.WorkDepartments!.Any(x => x.Name!.ToLower().Contains(SearchString.ToLower()))))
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
        // The next page is fetched only while PageIndex + 1 < TotalPages and no load is in flight.
        // For example, 0 + 1 < 1 stays false right after a reset.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the request so that the parameters name the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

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
        // A refresh is skipped while one is flagged as running. This also applies to refreshes
        // started by a message.
        if (!IsRefreshing)
        {
            IsBusy = true;
            // Paging is reset. TotalPages = 1 blocks load-more until the new Result arrives.
            Result.PageIndex = 0;
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // The list is cleared before fetching because FetchData only appends.
            Items.Clear();
            OnCollectionChanged();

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
