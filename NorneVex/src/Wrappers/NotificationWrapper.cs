/*
 * Exposes a notification's id, English title and body, creation time and category for display, and
 * marks it read by stamping the read date in UTC and setting IsRead, which raises a property
 * change.
 */
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Services;
using NorneVex.Views;
using Microsoft.Extensions.DependencyInjection;

namespace NorneVex.Wrappers;

/// <summary>
/// A notification item shown to the user.
/// </summary>
public class NotificationWrapper(NotificationModel model) : WrapperBase<NotificationModel>(model)
{
    public string NotificationId => Model.Id;
    public string Title => Model.Title?.English;
    public string Body => Model.Description?.English;
    public DateTime Time => Model.CreatedDate;
    public NotificationItemTypeModel Category => Model.ItemType;

    public bool IsRead
    {
        get => Model.IsRead;
        set
        {
            Model.IsRead = value;
            OnPropertyChanged();
        }
    }

    public void MarkAsRead()
    {
        // The date is set before IsRead so that handlers reacting to the IsRead change already see
        // it.
        Model.ReadDate = DateTime.UtcNow;
        IsRead = true;
    }
}
