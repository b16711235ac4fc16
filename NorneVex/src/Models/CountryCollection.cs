/*
 * Holds a searchable list of countries, either filled from IEssService.GetCountries or built from
 * countries passed in. With the service constructor, RefreshCommand resets Result's paging
 * numbers, clears Items and calls FetchData, and LoadMoreItemsCommand moves Result.PageIndex on
 * and calls it again. FetchData stores the reply from OnePage as Result, filters by SearchString
 * and sets HasNoItem. The list constructor only wraps the given countries and assigns neither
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

public class CountryCollection : BaseCollection<CountryWrapper, CountryModel>
{
    private readonly IEssService _service;

    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public CountryCollection(IEssService service)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // Null here means the wrappers built by FetchData carry no details command.
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
    }

    /// <summary>
    /// A list of countries fetched already; it is not refreshed from the server.
    /// </summary>
    public CountryCollection(IEnumerable<CountryModel> countries)
    {
        // Each country is wrapped in the order given.
        foreach (var country in countries)
            Items.Add(new CountryWrapper(country));
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The flag is raised before the first await, so a second refresh during the fetch does
        // nothing.
        if (!IsRefreshing)
        {
            IsRefreshing = true;
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 with PageIndex 0 makes the load-more test 1 < 1 fail until a reply
            // arrives.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // FetchData appends, so the old rows must go first or page zero would follow them.
            Items.Clear();
            OnCollectionChanged();

            CountryListPaginationParameters countryPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(CountryParametersOrderBy.Modified),
                WithRelationships = true
            };
            await FetchData(countryPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(CountryListPaginationParameters countryPaginationParameters)
    {
        var paginatedResult = OnePage(await _service.GetCountries());
        // A null reply shows the empty state and starts OnRelogin, and Result keeps its earlier
        // paging numbers.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // Null Data gives the empty state without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        Result = paginatedResult;

        foreach (var wrapper in paginatedResult.Data.Select(x => new CountryWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // A country matches when its name or its id contains the search text, with both
                // sides lowercased, and a null field is skipped. Example: the search "de" keeps a
                // country with id "DE", because "de" is in "de".
                if (((wrapper.Name != null && wrapper.Name.ToLower().Contains(SearchString!.ToLower())) ||
                     (wrapper.Id != null && wrapper.Id.ToLower().Contains(SearchString!.ToLower()))))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This counts every row held, including rows from earlier pages.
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
        // Paging is zero-based. PageIndex 0 with TotalPages 4 passes (1 < 4); PageIndex 3 gives 4
        // < 4 and stops.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is moved on before the request so the parameters name the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            CountryListPaginationParameters countryPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(CountryParametersOrderBy.Modified),
                WithRelationships = true
            };
            await FetchData(countryPaginationParameters);

            IsLoadingMore = false;
        }
    }
}
