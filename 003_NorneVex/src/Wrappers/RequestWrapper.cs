using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using NorneVex.Services;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

/// <summary>
/// A request with its form items, trigger history and comments.
/// </summary>
public class RequestWrapper : WrapperBase<RequestModel>
{
    public bool HasTriggers { set => SetProperty(value); }
    public bool HasComments { set => SetProperty(value); }
    /// <summary>
    /// Items, triggers and comments are built independently from the model.
    /// </summary>
    private void Initialize(RequestModel model)
    {
        AddRequestItems(model);

        AddTriggers(model);

        AddComments(model);
    }

    public ObservableCollection<RequestItemModel> Items { set => SetProperty(value); }
    public ObservableCollection<RequestTriggerWrapper> Triggers { set => SetProperty(value); }

    public ObservableCollection<RequestCommentItem> Comments { set => SetProperty(value); }

    private void AddComments(RequestModel model)
    {
        var source = new ObservableCollection<RequestCommentItem>();

        var bufferCommentItem = new List<RequestCommentItem>();

        // Each comment contributes one decision badge; a group closes once its badges equal the
        // number of decisions.
        foreach (var comments in model.Comments ?? [])
        {
            // A missing division id is passed as an empty string.
            var priority = FormsInfoService.GetDecisionName(Properties.CurrentDivisionId ?? "", comments.Priority);

            bufferCommentItem.Add(new RequestCommentItem
            {
                Name = priority.Name ?? "",
                BorderBrush = RequestViewModel.GetColorName(priority.Color ?? "9")
            });

            // With no decisions the count is zero, which never equals a buffer of one, so no entry
            // is added.
            if ((model.Decisions?.Count ?? 0) == bufferCommentItem.Count)
            {
                source.Add(new RequestCommentItem
                {
                    IsHeader = false,
                    Author = comments.Author ?? "",
                    Comment = comments.Comment ?? "",
                    Decisions = [.. bufferCommentItem.ToList()]
                });

                bufferCommentItem.Clear();
            }
        }

        Comments = [.. source];
        HasComments = Comments.Count > 0;
    }

    private void AddTriggers(RequestModel model)
    {
        var source = new ObservableCollection<RequestTriggerWrapper>();

        foreach (var trigger in model.Triggers ?? [])
        {
            source.Add(new RequestTriggerWrapper
            {
                Date = trigger.CreatedDate?.ToString(NorneVex.Resources.Strings.MicrosoftInfo_Request_DateOnly_Format.Replace("{", "").Replace("}", "")) ?? "",
                Author = trigger.AuthorName ?? "",
            });
        }

        Triggers = [.. source];
        HasTriggers = Triggers.Count > 0;
    }

    private void AddRequestItems(RequestModel model)
    {
        var source = new ObservableCollection<RequestItemModel>();

        // Categories are looked up by the client that owns the request's division.
        var clientId = FormsInfoService.GetClientIdByDivisionId(model.DivisionId ?? "");

        var categories = FormsInfoService.GetCategories(clientId);

        // Only the data entries that the filter keeps for these categories are shown.
        foreach (var item in FormsInfoService.RequestItemFilter(categories, model.Data ?? []))
        {
            source.Add(item);
        }

        Items = [.. source];
    }

    private void NotifyAllProperty()
    {
        // An empty property name refreshes every binding on the wrapper.
        OnPropertyChanged(string.Empty);
    }
}
