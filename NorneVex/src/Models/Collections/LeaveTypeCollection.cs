using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.Models.Collections;

/// <summary>
/// Fills itself from the server when refreshed; the leave types come in one page.
/// </summary>
public class LeaveTypeCollection : BaseCollection<LeaveTypeWrapper, LeaveTypeModel>
{
    private readonly ILeaveService _service;

    public LeaveTypeCollection(ILeaveService service)
    {
        _service = service;
        RefreshCommand = new AsyncRelayCommand(InitializeAsync);
    }

    private async Task InitializeAsync()
    {
        var firstPage = await _loadMoreItems();
        Clear();
        foreach (var item in firstPage)
            Add(item);
    }

    /// <summary>
    /// Returns the current list of leave types
    /// </summary>
    /// <returns>Returns a list of leave types</returns>
    protected async Task<IEnumerable<LeaveTypeWrapper>> _loadMoreItems()
    {
        var types = await _service.GetLeaveTypes();
        // A missing answer yields an empty list rather than null.
        return types?.Select(x => new LeaveTypeWrapper(x)) ?? [];
    }
}
