using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using NorneVex.Services;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

/// <summary>
/// A decision with its form items and trigger history.
/// </summary>
public class DecisionWrapper : WrapperBase<DecisionModel>
{
    public bool HasTriggers { set => SetProperty(value); }
    private void Initialize(DecisionModel model)
    {
        AddDecisionItems(model);

        AddTriggers(model);
    }

    public ObservableCollection<RequestItemModel> Items { set => SetProperty(value); }
    public ObservableCollection<WorkflowTriggerWrapper> Triggers { set => SetProperty(value); }

    private void AddDecisionItems(DecisionModel model)
    {
        var source = new ObservableCollection<RequestItemModel>();

        // A missing division id is passed as an empty string; categories come from that division's
        // client.
        var clientId = FormsInfoService.GetClientIdByDivisionId(model.DivisionId ?? "");

        var categories = FormsInfoService.GetCategories(clientId);

        foreach (var item in FormsInfoService.RequestItemFilter(categories, model.Data ?? []))
        {
            source.Add(item);
        }

        Items = [.. source];
    }

    private void AddTriggers(DecisionModel model)
    {
        var source = new ObservableCollection<WorkflowTriggerWrapper>();

        foreach (var trigger in model.Triggers ?? [])
        {
            source.Add(new WorkflowTriggerWrapper
            {
                Date = trigger.CreatedDate?.ToString(NorneVex.Resources.Strings.MicrosoftInfo_Request_DateOnly_Format.Replace("{", "").Replace("}", "")) ?? "",
                Author = trigger.AuthorName ?? "",
            });
        }

        Triggers = [.. source];
        // HasTriggers lets the view hide the history section when it is empty.
        HasTriggers = Triggers.Count > 0;
    }
}
