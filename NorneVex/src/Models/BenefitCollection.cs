/*
 * Shows the benefits returned by IEssService.GetBenefits in a searchable list. RefreshCommand
 * zeroes the paging state in Result, empties Items and calls FetchData, and LoadMoreItemsCommand
 * steps Result.PageIndex forward and calls FetchData again while the page count allows. FetchData
 * passes the service's reply through OnePage and keeps the result as Result. It then wraps each
 * benefit, keeps those whose name contains SearchString and updates HasNoItem from the total count
 * held.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class BenefitCollection : BaseCollection<BenefitWrapper, BenefitModel>
{
    private readonly IEssService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public BenefitCollection(IEssService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is left null, so the wrappers added by FetchData get no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh is skipped while IsRefreshing is true. The flag is set at once, before any
        // await, and cleared only after FetchData returns.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // Resetting TotalPages to 1 makes the load-more condition 0 + 1 < 1 false until the
            // next reply supplies real page counts.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            // The load-more command is told its can-execute state may have changed, since the
            // paging numbers were just reset.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared before the fetch because FetchData only appends.
            Items.Clear();
            OnCollectionChanged();

            BenefitListPaginationParameters benefitPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(BenefitParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(benefitPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(BenefitListPaginationParameters benefitPaginationParameters)
    {
        // A null value here marks the list empty and calls OnRelogin, leaving Result untouched.
        var paginatedResult = OnePage(await _service.GetBenefits());
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // Null Data also shows the empty state, but without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        Result = paginatedResult;

        // Wrappers are created for the whole page, and only those that pass the search test below
        // reach Items.
        foreach (var wrapper in paginatedResult.Data.Select(x => new BenefitWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A benefit matches on its name, case-insensitively. A null name is skipped.
                if (wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower()))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // HasNoItem follows Items.Count, which includes rows from earlier pages, so a refresh
        // whose search matches nothing sets it to true.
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
        // Example: at PageIndex 0 with TotalPages 2, 1 < 2 passes and page 1 is fetched; after
        // that 2 < 2 fails. A load that is already running also blocks this one.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            BenefitListPaginationParameters benefitPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(BenefitParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(benefitPaginationParameters);

            // The flag is cleared after FetchData returns, so load-more calls during the fetch are
            // refused by the test above.
            IsLoadingMore = false;
        }
    }
}
