/*
 * Keeps a searchable, paged list of airports fetched from IEssService for a bound view.
 * RefreshCommand resets the paging numbers in Result, empties Items and requests page zero, while
 * LoadMoreItemsCommand advances Result.PageIndex and requests the next page. Both hand their
 * request to FetchData, which replaces Result with the server's reply, filters the page's airports
 * against SearchString, appends the ones that match to Items and sets HasNoItem. IsRefreshing and
 * IsLoadingMore turn away a second run of the same command while one is waiting on the server.
 */
using Lornetia.MobileApp.Shared.Models.ClientRequestParameters;
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public class AirportCollection : BaseCollection<AirportWrapper, AirportModel>
{
    private readonly IEssService _service;

    /// <summary>
    /// No details command is supplied, so every wrapper this collection builds carries a null
    /// NotifyDetailsPageCommand.
    /// </summary>
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public AirportCollection(IEssService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        if (!IsRefreshing)
        {
            // The flag goes up before the first await, so a refresh that arrives while this one
            // waits on the server is skipped rather than clearing the list beneath it.
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // With TotalPages at 1 the load-more test reads 0 + 1 < 1 and fails, so no next page
            // can be requested until a reply replaces Result.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Old rows go before the request is sent, because FetchData appends and would
            // otherwise add page zero after them.
            Items.Clear();
            OnCollectionChanged();

            // PageSize is not reset here, so it keeps whatever value Result last held.
            AirportListPaginationParameters airportPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(AirportParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(airportPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(AirportListPaginationParameters airportPaginationParameters)
    {
        var paginatedResult = await _service.SearchAirports(airportPaginationParameters);
        // A null reply marks the list empty and starts OnRelogin, and Result and Items stay as
        // they were.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // A reply without Data is shown as empty too, but without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new AirportWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // An airport matches on its name or its code, each compared case-insensitively. Null
                // fields are skipped rather than compared.
                if ((wrapper.Model.Name != null && wrapper.Model.Name.ToLower().Contains(SearchString!.ToLower())) ||
                    (wrapper.Model.Id != null && wrapper.Model.Id.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts every item held across pages, so a later page that adds nothing leaves
        // HasNoItem false when earlier pages added airports.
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
        // Page indices are zero-based. At PageIndex 1 with TotalPages 3, 2 < 3 passes and page 2
        // is requested; at PageIndex 2, 3 < 3 fails and loading stops.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced before the request is built so the parameters name the next
            // page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            AirportListPaginationParameters airportPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(AirportParametersOrderBy.Created),
                WithRelationships = true
            };
            await FetchData(airportPaginationParameters);

            IsLoadingMore = false;
        }
    }
}
