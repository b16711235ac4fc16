using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models.Collections;

public class EmployeeDecisionCollection : BaseCollection<DecisionWrapper, DecisionModel>
{
    private readonly IEmployeeService _service;

    /// <summary>
    /// Refreshing loads the first page again; loading more appends the next one.
    /// </summary>
    public EmployeeDecisionCollection(IEmployeeService service, ICommand goToDetailsCommand)
    {
        _service = service;
        RefreshCommand = new AsyncRelayCommand(() => InitializeAsync(goToDetailsCommand));
        LoadMoreItemsCommand = new AsyncRelayCommand(() => AddPageAsync(goToDetailsCommand));
    }

    /// <summary>
    /// Populates the collection with the first page of data
    /// </summary>
    /// <param name="goToDetailsCommand">The command to be setup</param>
    private async Task InitializeAsync(ICommand goToDetailsCommand)
    {
        IsBusy = true;
        Clear();
        Result = new();
        await AddPageAsync(goToDetailsCommand);
        // the empty state shows when even the first page holds no decision
        HasNoItem = Count == 0;
        IsBusy = false;
    }

    private async Task AddPageAsync(ICommand goToDetailsCommand)
    {
        var (page, _) = await _loadMoreItems();
        foreach (var item in page)
        {
            // The command must be set before Add so the item is complete when the view
            // first sees it.
            item.NotifyDetailsPageCommand = goToDetailsCommand;
            Add(item);
        }
    }

    /// <summary>
    /// Returns the next page of decisions about the employee and, if there is one, the page after it
    /// </summary>
    /// <returns>Returns a list of decisions and, if available, the next page to load</returns>
    protected async Task<(IEnumerable<DecisionWrapper> Wrappers, uint? NextPage)> _loadMoreItems()
    {
        if (Result.PageNumber > 0 && Result.PageNumber >= Result.PageCount) return ([], null);
        Result = await TrySearch(_service.SearchDecisions(new SearchModel { PageNumber = Result.PageNumber + 1, Keyword = SearchString })) ?? new();
        var decisions = (Result.Results ?? []).Select(d => new DecisionWrapper(d));

        return (decisions, HasMoreItems ? (uint)Result.PageNumber + 1 : null);
    }
}
