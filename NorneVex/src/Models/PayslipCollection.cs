/*
 * Lists the employee's payslips from IEmployeeService.SearchPayslips in pages, sorted on pay month
 * in descending order. RefreshCommand resets Result's paging numbers, clears Items and fetches
 * page zero, while LoadMoreItemsCommand fetches the page after Result.PageIndex. FetchData awaits
 * the search through TrySearch, keeps the reply as Result and wraps each payslip with the details
 * command given to the constructor. It then keeps the payslips whose description contains
 * SearchString and sets HasNoItem.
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

public class PayslipCollection : BaseCollection<PayslipWrapper, PayslipModel>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private readonly IEmployeeService _service;

    public PayslipCollection(IEmployeeService service, ICommand detailsCommand)
    {
        _service = service;
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        // This is handed to every wrapper that FetchData creates.
        NotifyGeneratedDetailsPageCommand = detailsCommand;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);
        RefreshFromCode = false;
    }

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    private async Task ExecuteRefresh()
    {
        // The refresh runs only while IsRefreshing is false, and the flag is cleared again after
        // the fetch.
        if (!IsRefreshing)
        {
            IsBusy = true;
            Result.PageIndex = 0;
            // TotalPages 1 makes the load-more test 1 < 1 fail until the reply brings real counts.
            Result.TotalPages = 1;
            Result.TotalRecords = 0;
            NotifyPropertyChanged(nameof(Result));

            HasNoItem = false;
            NotifyPropertyChanged(nameof(HasNoItem));

            LoadMoreItemsCommand.OnCanExecuteChanged();

            // Items are cleared before the fetch because FetchData appends.
            Items.Clear();
            OnCollectionChanged();

            // The request asks the server for page zero, sorted on PayMonth in descending order,
            // with the search text.
            PayslipListPaginationParameters payslipPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(PayslipParametersOrderBy.PayMonth),
                WithRelationships = true
            };
            await FetchData(payslipPaginationParameters);

            IsBusy = false;
            IsRefreshing = false;
        }
    }

    [SuppressMessage("Major Code Smell", "S3776:Cognitive Complexity of methods should not be too high", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    private async Task FetchData(PayslipListPaginationParameters payslipPaginationParameters)
    {
        var paginatedResult = await TrySearch(_service.SearchPayslips(payslipPaginationParameters));
        // A null result shows the empty state and calls OnRelogin, and Result and Items stay as
        // they were.
        if (paginatedResult == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            await OnRelogin();
            return;
        }

        // Null Data shows the empty state without relogin.
        if (paginatedResult.Data == null)
        {
            HasNoItem = true;
            NotifyPropertyChanged(nameof(HasNoItem));
            return;
        }

        // Result now carries the reply's paging numbers for the load-more test.
        Result = paginatedResult;

        // Wrappers are built for the whole page, and only the matches reach Items.
        foreach (var wrapper in paginatedResult.Data.Select(x => new PayslipWrapper(x)))
        {
            wrapper.NotifyDetailsPageCommand = NotifyGeneratedDetailsPageCommand;
            if (string.IsNullOrEmpty(SearchString))
            {
                Items.Add(wrapper);
            }
            else
            {
                // Lowercasing both sides makes the match ignore case: the search "Mar" keeps a
                // payslip described as "MARCH SALARY".
                if ((wrapper.PayslipDescription.ToLower().Contains(SearchString!.ToLower())))
                {
                    Items.Add(wrapper);
                }
            }
        }

        await Task.CompletedTask;

        // This is based on all rows held across pages.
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
        // Example: PageIndex 0 with TotalPages 2 passes (1 < 2), so page 1 is fetched; at
        // PageIndex 1, 2 < 2 fails.
        if ((Result.PageIndex + 1) < Result.TotalPages!.Value && !IsLoadingMore)
        {
            IsLoadingMore = true;
            // The index is advanced first so the request names the next page.
            Result.PageIndex += 1;
            NotifyPropertyChanged(nameof(Result));
            LoadMoreItemsCommand.OnCanExecuteChanged();

            PayslipListPaginationParameters payslipPaginationParameters = new()
            {
                PageIndex = Result.PageIndex,
                PageSize = Result.PageSize,
                SearchString = SearchString,
                SortOrder = EnumSortOrder.Descending,
                OrderBy = nameof(PayslipParametersOrderBy.PayMonth),
                WithRelationships = true
            };
            await FetchData(payslipPaginationParameters);

            // The flag is cleared after FetchData returns, so load-more calls in the meantime are
            // refused.
            IsLoadingMore = false;
        }
    }
}
