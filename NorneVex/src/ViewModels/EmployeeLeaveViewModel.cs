using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// My leave history: the employee's leaves, newest first, loaded when the page shows.
/// </summary>
public class EmployeeLeaveViewModel : BaseViewModel
{
    public EmployeeLeaveCollection Leaves { get; }

    public EmployeeLeaveViewModel(IEmployeeService service)
    {
        // a leave has no details page
        Leaves = new EmployeeLeaveCollection(service, null);
    }

    public override Task OnLoadedAsync() => Leaves.RefreshCommand.ExecuteAsync(null);
}
