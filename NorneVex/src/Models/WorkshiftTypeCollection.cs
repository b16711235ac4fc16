/*
 * Lists the work-shift types from IAttendanceService.SearchWorkshifts as a paged, searchable list.
 * RefreshCommand resets Result's paging numbers, clears Items and fetches page zero, while
 * LoadMoreItemsCommand fetches the page after Result.PageIndex. FetchData awaits the search
 * directly and keeps the reply as Result. It then wraps each type, keeps those whose name contains
 * SearchString and sets HasNoItem from the rows held.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class WorkshiftTypeCollection : BaseCollection<WorkshiftTypeWrapper, WorkShiftTypeModel>
{
    private readonly IAttendanceService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public WorkshiftTypeCollection(IAttendanceService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is null, so the wrappers from FetchData carry no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh is skipped while IsRefreshing is true. The flag is set before the first
        // await and cleared after FetchData returns.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 makes 0 + 1 < 1 false, which keeps load-more idle until a reply
            // arrives.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            // This lets the load-more command re-check whether it can run after the reset.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared first because FetchData appends.
            Items.Clear();
            OnCollectionChanged();

            // The request asks for page zero, newest-created first, and also sends the search
            // text.
            WorkshiftTypeListPaginationParameters workshiftTypePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(WorkshiftTypeParametersOrderBy.CreatedAt),
                WithRelationships = true
            };
            await FetchData(workshiftTypePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(WorkshiftTypeListPaginationParameters workshiftTypePaginationParameters)
    {
        var paginatedResult = await _service.SearchWorkshifts(workshiftTypePaginationParameters);
        // A null reply shows the empty state and calls OnRelogin, and Result and Items are left
        // untouched.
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

        // The reply's paging numbers now drive the load-more test.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new WorkshiftTypeWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // The match is case-insensitive because both sides are lowercased, and a type with
                // a null name is left out.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts rows from every loaded page.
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
        // Example: PageIndex 1 with TotalPages 2 gives 2 < 2, so nothing more is fetched;
        // PageIndex 0 would pass and load page 1.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced first so the request names the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            WorkshiftTypeListPaginationParameters workshiftTypePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(WorkshiftTypeParametersOrderBy.CreatedAt),
                WithRelationships = true
            };
            await FetchData(workshiftTypePaginationParameters);

            // The flag is cleared after FetchData returns, so calls made in the meantime are
            // refused.
            IsLoadingMore = false;
        }
    }
}
