/*
 * Turns a server comment into a row for display, with flags that choose among avatar, initials or
 * an anonymous image.
 */
using NorneVex.Controls;
using NorneVex.Helpers;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Models;

public class RequestCommentItem : BindableObjectBase
{
    private ElementFlowDirection _flow;
    public ElementFlowDirection Flow { get => _flow; set => _flow = value; }

    public string EmployeeName { get; set; }

    public string AvatarUrl { get; set; }

    public bool HasAvatar => !string.IsNullOrWhiteSpace(AvatarUrl);

    public string Initials { get; set; }

    public bool HasInitials => !string.IsNullOrWhiteSpace(Initials);

    /// <summary>
    /// The anonymous image shows only when there is neither an avatar URL nor initials.
    /// </summary>
    public bool ShowAnonymous => !HasAvatar && !HasInitials;

    public string DateText { get; set; }

    public string Comment { get; set; }

    public bool HasComment => !string.IsNullOrWhiteSpace(Comment);

    public string Transition { get; set;}

    public bool HasTransition => !string.IsNullOrWhiteSpace(Transition);

    public bool IsLastItem { get; set; }

    public RequestCommentItem()
    {
    }

    public RequestCommentItem(RequestCommentModel model, bool isLast = false)
    {
        // Only the English form of the name is kept, and it is null when the model has no name.
        EmployeeName = model.EmployeeName?.English;
        AvatarUrl = model.AvatarUrl;
        Initials = model.Slogan;
        // For example, "2024-03-05 14:07". It is null when the comment has no date.
        DateText = model.Date?.ToString("yyyy-MM-dd HH:mm");
        Comment = model.Comment;
        // A state change shows only when both states are present, as "From → To" in English.
        Transition = model.FromState is null || model.ToState is null ? null : $"{model.FromState.English} → {model.ToState.English}";
        IsLastItem = isLast;
    }
}
