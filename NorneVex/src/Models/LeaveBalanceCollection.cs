using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;

namespace NorneVex.Models;

/// <summary>
/// Fills itself from the balances it is given as soon as it is constructed.
/// </summary>
public class LeaveBalanceCollection : BaseCollection<LeaveBalanceWrapper>
{
    private readonly IEnumerable<LeaveBalanceModel> _balances;

    public LeaveBalanceCollection(IEnumerable<LeaveBalanceModel> balances)
    {
        _balances = balances;
        _ = InitializeAsync();
    }

    private async Task InitializeAsync()
    {
        var firstPage = await _loadMoreItems();
        foreach (var item in firstPage)
            Add(item);
    }

    /// <summary>
    /// Returns the current list of leave balances
    /// </summary>
    /// <returns>Returns a list of leave balances</returns>
    protected Task<IEnumerable<LeaveBalanceWrapper>> _loadMoreItems()
        => Task.FromResult(_balances.Select(b => new LeaveBalanceWrapper(b)));

    /// <summary>
    /// All balances come at construction; there is no next page.
    /// </summary>
    protected override Task LoadMoreAsync() => Task.CompletedTask;
}
