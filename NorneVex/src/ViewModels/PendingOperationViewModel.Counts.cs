using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// The counts of what waits for the user, from the server, and the pages that list them.
/// </summary>
public partial class PendingOperationViewModel
{
    private readonly IEmployeeService _employeeService;

    public PendingOperationBadgeModel Counts { get; private set => SetProperty(ref field, value); }

    private Task PopulateDataAsync() => ProcessAndDoSafeAsync(async () => Counts = await _employeeService.GetPendingOperations());

    private Task GoToPendingRequestAsyc() => NavService.NavigateTo(PageUrls.PENDING_REQUESTS);

    private Task GoToPendingDecisionAsyc() => NavService.NavigateTo(PageUrls.PENDING_DECISIONS);
}
