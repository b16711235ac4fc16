using System.Collections.ObjectModel;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using NorneVex.Wrappers;
using Microsoft.UI.Xaml.Data;
using Windows.Foundation;

namespace NorneVex.Models.Collections;

/// <summary>
/// The decisions waiting for the signed-in manager, from the server on each Fetch; the given details
/// command is attached to every item it adds.
/// </summary>
public class PendingDecisionCollection : ObservableCollection<DecisionWrapper>, ISupportIncrementalLoading
{
    public bool HasMoreItems { get; private set; } = true;

    private readonly IEmployeeService _service;
    private readonly ICommand _goToDetailsCommand;

    public PendingDecisionCollection(IEmployeeService service, ICommand goToDetailsCommand)
    {
        _service = service;
        _goToDetailsCommand = goToDetailsCommand;
    }

    public Task Fetch() => InitializeAsync(_goToDetailsCommand);

    private async Task InitializeAsync(ICommand goToDetailsCommand)
    {
            var (firstPage, _) = await _loadMoreItems();
            Clear();
            foreach (var item in firstPage)
            {
                item.NotifyDetailsPageCommand = goToDetailsCommand;
                Add(item);
            }
    }

    public IAsyncOperation<LoadMoreItemsResult> LoadMoreItemsAsync(uint count)
    {
        // Any load request ends incremental loading and adds nothing; all items come from the
        // initial load or a restore broadcast.
        HasMoreItems = false;
        return Task.FromResult(new LoadMoreItemsResult { Count = 0 }).AsAsyncOperation();
    }

    /// <summary>
    /// Returns the current list of pending request [assigned to the current supervisor] and, if available, the next page to load
    /// </summary>
    /// <returns>Returns a list of pending requests and, if available, the next page to load</returns>
    private async Task<(IEnumerable<DecisionWrapper> Wrappers, uint? NextPage)> _loadMoreItems()
    {
        var decisions = await _service.SearchPendingDecisions(new SearchModel { PageSize = 100 });
        var foundDecisions = (decisions.Results ?? []).Select(d => new DecisionWrapper(d)).ToList();

        HasMoreItems = false;

        return (foundDecisions!, null);
    }
}
