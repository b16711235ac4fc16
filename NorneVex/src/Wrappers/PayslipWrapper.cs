using Lornetia.MobileApp.Shared.Models;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

/// <summary>
/// A payslip with its line items.
/// </summary>
public class PayslipWrapper : WrapperBase<PayslipModel>
{
    public PayslipWrapper(PayslipModel model) : base(model)
    {
        var items = model.Items ?? [];
        Items = [.. items.Select((item, i) => new PayslipItemWrapper(item) { IsLastItem = i == items.Count - 1 })];
    }

    public ObservableCollection<PayslipItemWrapper> Items { get; }

    /// <summary>
    /// The pay month, as the list shows it and its search matches it.
    /// </summary>
    public string PayslipDescription => Model.Date.ToString("MMMM yyyy");
}
