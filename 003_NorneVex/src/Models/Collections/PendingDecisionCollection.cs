using System.Collections.ObjectModel;
using System.Windows.Input;
using NorneVex.Domain;
using NorneVex.Wrappers;
using Microsoft.UI.Xaml.Data;
using Newtonsoft.Json;
using Windows.Foundation;

namespace NorneVex.Models.Collections;

/// <summary>
/// Reads the same storage key as EmployeeDecisionCollection, so both lists show the same stored
/// decisions.
/// </summary>
public class PendingDecisionCollection : ObservableCollection<DecisionWrapper>, ISupportIncrementalLoading
{
    public bool HasMoreItems { get; private set; } = true;

    public PendingDecisionCollection(ICommand goToDetailsCommand)
    {
        _ = InitializeAsync(goToDetailsCommand);
    }

    private async Task InitializeAsync(ICommand goToDetailsCommand)
    {
        if (CommandState.InternetConnection)
        {
            // Subscribes only when online at construction. Each restore broadcast appends the
            // stored list again without clearing, which duplicates items already present.
            MessagingCenter.Subscribe(this, App.BroadcastInternetRestored, async (object _) =>
            {
                var (firstPage, _) = await _loadMoreItems();
                foreach (var item in firstPage)
                {
                    item.GoToDetailsCommand = goToDetailsCommand;
                    Add(item);
                }
            });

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
        var requests = await SecureStorage.Default.GetAsync(nameof(DecisionWrapper));
        var foundRequests = requests == null ? Enumerable.Empty<DecisionWrapper>() : JsonConvert.DeserializeObject<IEnumerable<DecisionWrapper>>(requests);

        // For example, with a page size of 20, exactly 20 stored items set this to true, even
        // though nothing further can be loaded.
        HasMoreItems = foundRequests!.Count() >= Countable.PageSize;

        return (foundRequests!, null);
    }
}
