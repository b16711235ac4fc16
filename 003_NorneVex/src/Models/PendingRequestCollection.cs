using System.Collections.ObjectModel;
using System.Windows.Input;
using NorneVex.Domain;
using NorneVex.Wrappers;
using Microsoft.UI.Xaml.Data;
using Newtonsoft.Json;
using Windows.Foundation;

namespace NorneVex.Models;

/// <summary>
/// Fills itself from secure storage on construction and attaches the given details command to every
/// item it adds.
/// </summary>
public class PendingRequestCollection : ObservableCollection<RequestWrapper>, ISupportIncrementalLoading
{
    public bool HasMoreItems { get; private set; } = true;

    public PendingRequestCollection(ICommand goToDetailsCommand)
    {
        _ = InitializeAsync(goToDetailsCommand);
    }

    private async Task InitializeAsync(ICommand goToDetailsCommand)
    {
        // When offline nothing is loaded and nothing retries later, so the list stays empty for
        // the life of this instance.
        if (CommandState.InternetConnection)
        {
            var (firstPage, _) = await _loadMoreItems();
            foreach (var item in firstPage)
            {
                item.GoToDetailsCommand = goToDetailsCommand;
                Add(item);
            }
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
        var requests = await SecureStorage.Default.GetAsync(nameof(RequestWrapper));
        var foundRequests = requests == null ? Enumerable.Empty<RequestWrapper>() : JsonConvert.DeserializeObject<IEnumerable<RequestWrapper>>(requests);

        // A full page count can set this true after the view has already been told no more items
        // exist, but that call still sets it back to false.
        HasMoreItems = foundRequests!.Count() >= Countable.PageSize;

        // The next page is always null; storage holds the whole list at once.
        return (foundRequests!, null);
    }
}
