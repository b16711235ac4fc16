using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

/// <summary>
/// A payslip line; IsLastItem marks the final row.
/// </summary>
public class PayslipItemWrapper : WrapperBase<PayslipItemModel>
{
    public bool IsLastItem { set => SetProperty(value); }
}
