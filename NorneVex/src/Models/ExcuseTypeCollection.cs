/*
 * Offers the excuse types from IEssService.GetExcuseTypes as a searchable list. RefreshCommand
 * resets Result's paging numbers, clears Items and calls FetchData, and LoadMoreItemsCommand
 * advances Result.PageIndex and calls FetchData again while the page count allows. FetchData runs
 * the service reply through OnePage and stores it as Result. It then wraps each excuse type, keeps
 * those whose name contains SearchString and sets HasNoItem from the rows held.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class ExcuseTypeCollection : BaseCollection<ExcuseTypeWrapper, ExcuseTypeModel>
{
    private readonly IEssService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public ExcuseTypeCollection(IEssService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is left null, so the wrappers from FetchData carry no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh is skipped while IsRefreshing is true. The flag goes up before the first
        // await and down after FetchData returns.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 makes the load-more test 0 + 1 < 1 false until a reply supplies real
            // counts.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            // The load-more command is told to re-query whether it can run, since the paging
            // numbers were just reset.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared first because FetchData appends.
            Items.Clear();
            OnCollectionChanged();

            // The request asks for page zero, newest-created first, with the search text.
            ExcuseTypeListPaginationParameters excuseTypePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ExcuseTypeParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(excuseTypePaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(ExcuseTypeListPaginationParameters excuseTypePaginationParameters)
    {
        // A null reply starts relogin. Null Results marks the list empty and leaves Result as it was.
        var paginatedResult = OnePage(await _service.GetExcuseTypes());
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

        // The reply's paging numbers now feed the load-more test.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new ExcuseTypeWrapper(x)))
        {
            // Every wrapper receives the collection's details command, which is null here.
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // The name match ignores case by lowercasing both sides: the search "Sic" becomes
                // "sic" and keeps a type named "SICK LEAVE". A null name is never kept.
                if ((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts all rows held, from every page loaded so far.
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
        // Example: with PageIndex 0 and TotalPages 2, 1 < 2 passes and page 1 is fetched; then 2 <
        // 2 fails.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the request so its PageIndex names the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            ExcuseTypeListPaginationParameters excuseTypePaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(ExcuseTypeParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(excuseTypePaginationParameters);

            // The flag is cleared after FetchData returns, so load-more calls made in the meantime
            // are refused.
            IsLoadingMore = false;
        }
    }
}
