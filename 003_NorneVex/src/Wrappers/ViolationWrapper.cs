using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

/// <summary>
/// A violation with its items and whether it has a deduction.
/// </summary>
public class ViolationWrapper : WrapperBase<ViolationModel>
{
    public bool HasDeduction { set => SetProperty(value); }
    public ObservableCollection<RequestItemModel> Items { set => SetProperty(value); }
}
