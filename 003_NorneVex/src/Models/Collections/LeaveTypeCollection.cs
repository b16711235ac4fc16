using NorneVex.Domain;
using NorneVex.Wrappers;
using Newtonsoft.Json;

namespace NorneVex.Models.Collections;

/// <summary>
/// Fills itself from secure storage as soon as it is constructed; offline, it stays empty.
/// </summary>
public class LeaveTypeCollection : BaseCollection<LeaveTypeWrapper>
{
    public LeaveTypeCollection()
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
    /// Returns the current list of leave types
    /// </summary>
    /// <returns>Returns a list of leave types</returns>
    protected override async Task<IEnumerable<LeaveTypeWrapper>> _loadMoreItems()
    {
        var types = await SecureStorage.Default.GetAsync(nameof(LeaveTypeWrapper));
        // A missing storage entry yields an empty list rather than null.
        var current = types == null
            ? Enumerable.Empty<LeaveTypeWrapper>()
            : JsonConvert.DeserializeObject<IEnumerable<LeaveTypeWrapper>>(types);

        return current!;
    }
}
