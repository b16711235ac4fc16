using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using System.Collections.ObjectModel;
using NorneVex.Services;

namespace NorneVex.Wrappers;

/// <summary>
/// A request with its form items, the actions open to the user, and its comments.
/// </summary>
public class RequestWrapper : WrapperBase<RequestModel>
{
    public RequestWrapper(RequestModel model) : base(model) => Initialize(model);

    public bool HasTriggers { get; private set; }
    public bool HasComments { get; private set; }
    /// <summary>
    /// Items, triggers and comments are built independently from the model.
    /// </summary>
    private void Initialize(RequestModel model)
    {
        AddRequestItems(model);

        AddTriggers(model);

        AddComments(model);
    }

    public ObservableCollection<RequestItemModel> Items { get; private set; }

    /// <summary>
    /// The actions the signed-in user may take on the request (cancel, approve, reject).
    /// </summary>
    public ObservableCollection<RequestTriggerModel> Triggers { get; private set; }

    public ObservableCollection<RequestCommentItem> Comments { get; private set; }

    private void AddComments(RequestModel model)
    {
        var comments = model.Comments ?? [];

        // Each comment tells who moved the request from one state to the next; the last one is flagged.
        Comments = [.. comments.Select((comment, i) => new RequestCommentItem(comment, i == comments.Count - 1))];
        HasComments = Comments.Count > 0;
    }

    private void AddTriggers(RequestModel model)
    {
        Triggers = [.. model.Triggers ?? []];
        HasTriggers = Triggers.Count > 0;
    }

    private void AddRequestItems(RequestModel model)
    {
        Items = RequestItemModel.From(model.Items);
    }

    private void NotifyAllProperty()
    {
        // An empty property name refreshes every binding on the wrapper.
        OnPropertyChanged(string.Empty);
    }
}
