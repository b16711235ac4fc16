using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Paged benefit lookup list, newest first by creation. It has no details page, so wrappers receive
/// a null command.
/// </summary>
public class BenefitCollection : BaseCollection<BenefitWrapper, BenefitModel>
{
    private readonly IEssService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public BenefitCollection(IEssService service)
    {
        _service = service;
        // The refresh and load-more commands both take their request paging from Result.
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This null command is copied onto every benefit wrapper, so rows have no details action.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // A refresh is skipped while one is flagged as running, so concurrent clears cannot
        // interleave with the appends.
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

            // CanExecute for load-more is re-evaluated after the reset.
            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared first because FetchData appends. A refresh would otherwise repeat
            // the benefits.
            Items.Clear();
            OnCollectionChanged();

            SearchModel benefitPaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(benefitPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(SearchModel benefitPaginationParameters)
    {
        // A null reply starts relogin. Null Results marks the list empty and keeps the previous
        // Result.
        var paginatedResult = OnePage(await _service.GetBenefits());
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

        // The server's paging values are taken only after both null checks pass.
        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Results.Select(x => new BenefitWrapper(x)))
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

        // HasNoItem reflects all benefits loaded so far.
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
            // The index moves forward before the parameters are built from it.
            Result.PageNumber += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            SearchModel benefitPaginationParameters = new()
            {
                PageNumber = Result.PageNumber,
                PageSize = Result.PageSize,
                Keyword = SearchString
            };
            await FetchData(benefitPaginationParameters);

            IsLoadingMore = false;
        }
    }
}
