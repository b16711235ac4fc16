/*
 * Wraps a violation, fixing at construction whether it carries a deduction and the list of its
 * items.
 */
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

public class ViolationWrapper : WrapperBase<ViolationModel>
{
    public ViolationWrapper(ViolationModel model) : base(model)
    {
        // Any non-empty amount text counts, including text that reads zero.
        HasDeduction = !string.IsNullOrEmpty(model.DeductionAmount);
        Items = RequestItemModel.From(model.Items);
    }

    public bool HasDeduction { get; }
    public ObservableCollection<RequestItemModel> Items { get; }
}
