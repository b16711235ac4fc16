/*
 * Pairs one step wrapper with the observable list of field view models shown for it; both start
 * null-forgiven and need assigning before use.
 */
using System.Collections.ObjectModel;
using NorneVex.Areas.DynamicRequests.ViewModels.Fields;
using NorneVex.Wrappers;

namespace NorneVex.Areas.DynamicRequests.Collections;

public class StepFieldCollection
{
    private ObservableCollection<DynamicFieldBaseViewModel> fields = null!;
    public StepDynamicWrapper Step { get; set; } = null!;
    public ObservableCollection<DynamicFieldBaseViewModel> Fields { get => fields; set => fields = value; }
}
