/*
 * Lists memos from IMemoService.Search in pages for a bound view. RefreshCommand zeroes the paging
 * numbers in Result, empties Items and asks for page zero, while LoadMoreItemsCommand asks for the
 * page after Result.PageIndex while more remain. Both build the same request and hand it to
 * FetchData, which stores the reply as Result and wraps each memo with the details command given
 * at construction. FetchData then keeps the memos matching SearchString, refreshes each wrapper's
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

public class EmployeeMemoCollection : BaseCollection<MemoWrapper, MemoModel>
{
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    private readonly IMemoService _service;

    public EmployeeMemoCollection(IMemoService service, ICommand goToDetailsCommand)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is passed on to every wrapper that FetchData creates, as its
        // NotifyDetailsPageCommand.
        NotifyGeneratedDetailsPageCommand = goToDetailsCommand;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh is skipped while IsRefreshing is true, and the flag is cleared at the end
        // once FetchData has returned.
        if (!IsRefreshing)
        {
            IsBusy = true;
            Result.PageIndex = 0;
            // With TotalPages at 1, PageIndex 0 gives 1 < 1 in the load-more test, so no next page
            // is asked for until a reply arrives.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Old memos go first because FetchData only appends.
            Items.Clear();
            OnCollectionChanged();

            MemoListPaginationParameters memoPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(MemoParametersOrderBy.CreatedAt),
                WithRelationships = true
            };

            await FetchData(memoPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    private async Task ExecuteLoadMoreItems()
    {
        // Paging is zero-based. PageIndex 1 of TotalPages 2 gives 2 < 2, so there is nothing more;
        // PageIndex 0 of 2 passes and page 1 is fetched.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the parameters are built so they name the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            MemoListPaginationParameters memoPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(MemoParametersOrderBy.CreatedAt),
                WithRelationships = true
            };

            await FetchData(memoPaginationParameters);

            // The flag is cleared after FetchData returns, so calls made in the meantime are
            // refused.
            IsLoadingMore = false;
        }
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(MemoListPaginationParameters memoPaginationParameters)
    {
        var paginatedResult = await TrySearch(_service.Search(memoPaginationParameters));
        // A null result shows the empty state and then calls OnRelogin, and Result keeps its
        // earlier numbers.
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

        foreach (var wrapper in paginatedResult.Data.Select(x => new MemoWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A memo matches on its title or its text, compared case-insensitively
                // through lowercasing. A memo with no title can still match on its text.
                if ((wrapper.Model.Title != null && wrapper.Model.Title.English.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Model.Body?.English ?? "").ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }

            // This is called for each wrapper from the page, including the ones the search left
            // out.
            wrapper.RefreshStatus();
        }

        await Task.CompletedTask;

        // This counts rows from all pages loaded so far.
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
