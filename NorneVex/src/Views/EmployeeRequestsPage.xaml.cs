using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Controls;
using NorneVex.Models;

namespace NorneVex.Views;

/// <summary>
/// My requests: the plainest view of the employee's request list; an item opens its details.
/// </summary>
public sealed partial class EmployeeRequestsPage : BasePage
{
    public EmployeeRequestCollection Requests { get; }

    public EmployeeRequestsPage(IEmployeeService service, INavigationService navigation)
    {
        Requests = new EmployeeRequestCollection(service, EmployeeRequestCollection.OpenDetails(navigation, PageUrls.REQUEST_DETAILS));
        this.InitializeComponent();
        Requests.RefreshWhenLoaded(this);
    }
}
