using System.Collections.ObjectModel;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using NorneVex.Wrappers;
using Microsoft.UI.Xaml.Data;
using Windows.Foundation;
using Newtonsoft.Json;

namespace NorneVex.Models;

/// <summary>
/// The requests waiting for the signed-in manager, from the server on each Fetch; the given details
/// command is attached to every item it adds.
/// </summary>
public class PendingRequestCollection : ObservableCollection<RequestWrapper>, ISupportIncrementalLoading
{
    public bool HasMoreItems { get; private set; } = true;

    private readonly IEmployeeService _service;
    private readonly ICommand _goToDetailsCommand;

    public PendingRequestCollection(IEmployeeService service, ICommand goToDetailsCommand)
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
        // Incremental loading is switched off after the first request, so the view never asks for
        // further pages.
        HasMoreItems = false;
        return Task.FromResult(new LoadMoreItemsResult { Count = 0 }).AsAsyncOperation();
    }

    /// <summary>
    /// Returns the current list of pending request and, if available, the next page to load
    /// </summary>
    /// <returns>Returns a list of pending requests and, if available, the next page to load</returns>
    private async Task<(IEnumerable<RequestWrapper> Wrappers, uint? NextPage)> _loadMoreItems()
    {
        var requests = await _service.SearchPendingRequests(new SearchModel { PageSize = 100 });
        var foundRequests = (requests.Results ?? []).Select(r => new RequestWrapper(r)).ToList();

        HasMoreItems = false;

        // The next page is always null; the first page holds the whole list.
        return (foundRequests!, null);
    }
}
