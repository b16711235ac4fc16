using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using System.Collections.ObjectModel;
using NorneVex.Services;

namespace NorneVex.Wrappers;

/// <summary>
/// A decision with its items and the actions open to the user.
/// </summary>
public class DecisionWrapper : WrapperBase<DecisionModel>
{
    public DecisionWrapper(DecisionModel model) : base(model) => Initialize(model);

    public bool HasTriggers { get; private set; }
    private void Initialize(DecisionModel model)
    {
        AddDecisionItems(model);

        AddTriggers(model);
    }

    public ObservableCollection<RequestItemModel> Items { get; private set; }

    /// <summary>
    /// The actions the signed-in user may take on the decision (approve, reject).
    /// </summary>
    public ObservableCollection<WorkflowTriggerModel> Triggers { get; private set; }

    private void AddDecisionItems(DecisionModel model)
    {
        Items = RequestItemModel.From(model.Items);
    }

    private void AddTriggers(DecisionModel model)
    {
        Triggers = [.. model.Triggers ?? []];
        // HasTriggers lets the view hide the actions when there are none.
        HasTriggers = Triggers.Count > 0;
    }
}
