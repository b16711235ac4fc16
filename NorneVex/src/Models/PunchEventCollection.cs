/*
 * Lists every value of the PunchEvent enum as wrappers, built locally with no service. The
 * parameterless constructor fills the list at once through LoadData, and the items are present
 * when it returns because ExecuteRefresh completes synchronously. Load-more has nothing to add.
 */
using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models;

public partial class PunchEventCollection : BaseCollection<PunchEventWrapper, PunchEvent>
{
    [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "<Pending>")]
    [SuppressMessage("Performance", "CA1862:Use the \'StringComparison\' method overloads to perform case-insensitive string comparisons", Justification = "<Pending>")]
    public PunchEventCollection()
    {
        LoadMoreItemsCommand = new AsyncRelayCommand(ExecuteLoadMoreItems);
        NotifyGeneratedDetailsPageCommand = null;
        RefreshCommand = new AsyncRelayCommand(ExecuteRefresh);

        RefreshFromCode = false;
        LoadData();
    }

    /// <summary>
    /// The events found already; the clock is not needed to list them.
    /// </summary>
    public PunchEventCollection(TimeProvider clock, IEnumerable<PunchEvent> events)
    {
        // A null sequence gives an empty list.
        foreach (var punchEvent in events ?? [])
            Add(new PunchEventWrapper(punchEvent));
    }

    /// <summary>
    /// The events listed.
    /// </summary>
    public IEnumerable<PunchEvent> Events => Items.Select(e => e.Entity);

    [SuppressMessage("Performance", "CA1849:Call async methods when in an async method", Justification = "<Pending>")]
    public void LoadData()
    {
        // ExecuteRefresh finishes before it returns its task, so the list is full by the time
        // LoadData returns.
        ExecuteRefresh();
    }

    /// <summary>
    /// The punch events are the values of PunchEvent, all in one page.
    /// </summary>
    private Task ExecuteRefresh()
    {
        // Clearing first means a repeated refresh lists each value once rather than twice.
        Clear();
        foreach (var punchEvent in Enum.GetValues<PunchEvent>())
            Add(new PunchEventWrapper(punchEvent));
        return Task.CompletedTask;
    }

    /// <summary>
    /// All values arrive in the single refresh, so there is no next page.
    /// </summary>
    private Task ExecuteLoadMoreItems() => Task.CompletedTask;
}
