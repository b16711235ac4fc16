/*
 * Wraps one payslip line: its English name (null without a name), its amount, and whether it ends
 * the list.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class PayslipItemWrapper : WrapperBase<PayslipItemModel>
{
    public PayslipItemWrapper(PayslipItemModel model) : base(model)
    {
    }

    public bool IsLastItem { get; set; }
    public string Name => Model.Name?.English;
    public decimal Amount => Model.Amount;
}
