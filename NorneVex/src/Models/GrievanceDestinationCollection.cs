/*
 * Lists the grievance departments from IEssService.GetGrievanceDepartments as searchable
 * destinations, or holds destination wrappers handed in. With the service, RefreshCommand resets
 * Result's paging numbers, clears Items and calls FetchData, and LoadMoreItemsCommand advances
 * Result.PageIndex and calls it again while the page count allows. FetchData passes the service
 * reply through OnePage and keeps it as Result. It then wraps each department, keeps those whose
 * name contains SearchString and sets HasNoItem. The wrapper-list constructor assigns neither
 * command nor the service.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class GrievanceDestinationCollection : BaseCollection<GrievanceDestinationWrapper, GrievanceDepartmentModel>
{
    private readonly IEssService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public GrievanceDestinationCollection(IEssService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is null, so the wrappers from FetchData get no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    /// <summary>
    /// A list of destinations found already; it is not refreshed from the server.
    /// </summary>
    public GrievanceDestinationCollection(IEnumerable<GrievanceDestinationWrapper> destinations)
    {
        // The given wrappers are stored as they are, in order, and their details command is not
        // touched.
        foreach (var destination in destinations)
            Items.Add(destination);
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh is skipped while IsRefreshing is true. The flag is raised before the first
        // await and lowered after FetchData returns.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 makes the load-more test 0 + 1 < 1 false until a reply arrives.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // FetchData appends, so the old rows go first.
            Items.Clear();
            OnCollectionChanged();

            // The request asks for page zero, newest-created first, and also sends the search
            // text.
            GrievanceDestinationListPaginationParameters grievanceDestinationPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(GrievanceDestinationParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(grievanceDestinationPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(GrievanceDestinationListPaginationParameters grievanceDestinationPaginationParameters)
    {
        var paginatedResult = OnePage(await _service.GetGrievanceDepartments());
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

        // The reply's paging numbers now drive the load-more test.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new GrievanceDestinationWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // The match is case-insensitive because both sides are lowercased, and a
                // department with a null name is never kept.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts rows from all loaded pages.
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
        // Example: PageIndex 1 with TotalPages 3 gives 2 < 3, so page 2 is fetched; at PageIndex
        // 2, 3 < 3 ends paging.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the request so it names the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            GrievanceDestinationListPaginationParameters grievanceDestinationPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(GrievanceDestinationParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(grievanceDestinationPaginationParameters);

            // The flag is cleared only after FetchData returns, so calls made in the meantime are
            // refused.
            IsLoadingMore = false;
        }
    }
}
