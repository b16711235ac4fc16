using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Paged lookup of grievance destinations, newest first by creation. It has no details navigation,
/// so wrappers receive a null command.
/// </summary>
public class GrievanceDestinationCollection : BaseCollection<GrievanceDestinationWrapper, GrievanceDepartmentModel>
{
    private readonly IEssService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public GrievanceDestinationCollection(IEssService service)
    {
        _service = service;
        // Refresh and load-more both take their request paging from Result.
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // Destination rows receive this null command and cannot open a details page.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // A refresh is skipped while one is flagged as running. This prevents a second clear from
        // interleaving with the appends.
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

            // Load-more re-checks CanExecute against the reset values.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // FetchData only appends, so the list is emptied first to avoid repeating
            // destinations.
            Items.Clear();
            OnCollectionChanged();

            SearchModel grievanceDestinationPaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(grievanceDestinationPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(SearchModel grievanceDestinationPaginationParameters)
    {
        // A null reply is treated as a lost session and triggers relogin. Null Results only marks the
        // list empty, and Result is kept.
        var paginatedResult = OnePage(await _service.GetGrievanceDepartments());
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

        // Result is replaced only once the reply is known to be usable.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Results.Select(x => new GrievanceDestinationWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A destination matches only on its name, compared case-insensitively. A null name
                // never matches a non-empty search.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // HasNoItem covers all destinations accumulated across pages.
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
            // PageNumber is advanced before the request parameters are built from it.
            Result.PageNumber += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            SearchModel grievanceDestinationPaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(grievanceDestinationPaginationParameters);

            IsLoadingMore = false;
        }
    }
}
