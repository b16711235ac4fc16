using Lornetia.MobileApp.Shared.Models;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

/// <summary>
/// A payslip with its employee and line items.
/// </summary>
public class PayslipWrapper : WrapperBase<PayslipModel>
{
    public EmployeeWrapper Employee { set => SetProperty(value); }
    public ObservableCollection<PayslipItemWrapper> Items { set => SetProperty(value); }
}
