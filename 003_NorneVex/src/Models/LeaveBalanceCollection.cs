using NorneVex.Domain;
using NorneVex.Wrappers;
using Newtonsoft.Json;

namespace NorneVex.Models;

/// <summary>
/// Fills itself from secure storage as soon as it is constructed; the load is not awaited, so items
/// may appear after the view binds.
/// </summary>
public class LeaveBalanceCollection : BaseCollection<LeaveBalanceWrapper>
{
    public LeaveBalanceCollection()
    {
        _ = InitializeAsync();
    }

    private async Task InitializeAsync()
    {
        if (CommandState.InternetConnection)
        {
            var firstPage = await _loadMoreItems();
            foreach (var item in firstPage)
                Add(item);
        }
    }

    /// <summary>
    /// Returns the current list of leave balances
    /// </summary>
    /// <returns>Returns a list of leave balances</returns>
    protected override async Task<IEnumerable<LeaveBalanceWrapper>> _loadMoreItems()
    {
        var balances = await SecureStorage.Default.GetAsync(nameof(LeaveBalanceWrapper));
        // A missing storage entry yields an empty list rather than null, so callers can always
        // enumerate the result.
        var current = balances == null
            ? Enumerable.Empty<LeaveBalanceWrapper>()
            : JsonConvert.DeserializeObject<IEnumerable<LeaveBalanceWrapper>>(balances);

        return current!;
    }
}
