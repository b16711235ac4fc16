using System.Windows.Input;
using NorneVex.Domain;
using NorneVex.Wrappers;
using Newtonsoft.Json;

namespace NorneVex.Models.Collections;

public class EmployeeDecisionCollection : BaseCollection<DecisionWrapper>
{
    /// <summary>
    /// The initial load runs without being awaited, so the constructor returns before items arrive.
    /// </summary>
    public EmployeeDecisionCollection(ICommand goToDetailsCommand) => _ = InitializeAsync(goToDetailsCommand);

    /// <summary>
    /// Populates the collection with the first page of data
    /// </summary>
    /// <param name="goToDetailsCommand">The command to be setup</param>
    private async Task InitializeAsync(ICommand goToDetailsCommand)
    {
        if (CommandState.InternetConnection)
        {
            // Subscribes only when online at construction. Each restore broadcast loads the stored
            // list again and appends it, so items already shown are added a second time.
            MessagingCenter.Subscribe(this, App.BroadcastInternetRestored, async (object _) =>
            {
                var (firstPage, _) = await _loadMoreItems();
                foreach (var item in firstPage)
                {
                    // The command must be set before Add so the item is complete when the view
                    // first sees it.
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

    /// <summary>
    /// Returns the current list of of decision on self-requests and, if available, the next page to load
    /// </summary>
    /// <returns>Returns a list of decisions and, if available, the next page to load</returns>
    protected override async Task<(IEnumerable<DecisionWrapper> Wrappers, uint? NextPage)> _loadMoreItems()
    {
        var requests = await SecureStorage.Default.GetAsync(nameof(DecisionWrapper));
        var decisions = requests == null ? Enumerable.Empty<DecisionWrapper>() : JsonConvert.DeserializeObject<IEnumerable<DecisionWrapper>>(requests);

        return (decisions!, null);
    }
}
