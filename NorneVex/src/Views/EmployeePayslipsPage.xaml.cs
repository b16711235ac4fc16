using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Controls;
using NorneVex.Models;

namespace NorneVex.Views;

/// <summary>
/// My payslips: the plainest view of the payslip list; an item opens its breakdown.
/// </summary>
public sealed partial class EmployeePayslipsPage : BasePage
{
    public PayslipCollection Payslips { get; }

    public EmployeePayslipsPage(IEmployeeService service, INavigationService navigation)
    {
        Payslips = new PayslipCollection(service, PayslipCollection.OpenDetails(navigation, PageUrls.PAYSLIP_DETAILS));
        this.InitializeComponent();
        Payslips.RefreshWhenLoaded(this);
    }
}
