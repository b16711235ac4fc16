using System.Collections.ObjectModel;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers;
using NorneVex.Services;

namespace NorneVex.Managers;

/// <summary>
/// Where the last memo update stands.
/// </summary>
public enum NotificationStatus
{
    Waiting,
    Updated,
    ServerError,
}

/// <summary>
/// The app's one holder of the unread memos and of the notifications the hub sent, shared by the home
/// page, the notification page and the shell.
/// </summary>
public class NotificationManager : BindableObjectBase
{
    /// <summary>
    /// The thread the manager was made on (the UI's); the hub's calls are moved onto it.
    /// </summary>
    private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

    public static NotificationManager Instance { get; } = new();

    /// <summary>
    /// The notifications the hub sent and has not yet taken back, newest last.
    /// </summary>
    public ObservableCollection<NotificationModel> NotificationItems { get; } = new();

    /// <summary>
    /// Raised for each notification added to or removed from NotificationItems.
    /// </summary>
    public event EventHandler<NotificationModel> NotificationItemChanged;

    public ObservableCollection<MemoModel> UnreadMemos { get; } = new();

    public NotificationStatus Status { get; private set => SetProperty(ref field, value); }

    public string StatusMessage { get; private set => SetProperty(ref field, value); }

    public void SetNotificationUpdateStatus(NotificationStatus status, string message = null)
    {
        Status = status;
        StatusMessage = message;
    }

    /// <summary>
    /// Adds the notifications not held yet.
    /// </summary>
    public void AddNotifications(IEnumerable<NotificationModel> notifications) => Post(() =>
    {
        foreach (var notification in notifications.Where(n => NotificationItems.All(held => held.Id != n.Id)))
        {
            NotificationItems.Add(notification);
            NotificationItemChanged?.Invoke(this, notification);
        }
    });

    public void RemoveNotification(string notificationId) => Post(() =>
    {
        var notification = NotificationItems.FirstOrDefault(n => n.Id == notificationId);
        if (notification is not null && NotificationItems.Remove(notification))
            NotificationItemChanged?.Invoke(this, notification);
    });

    private void Post(Action action)
    {
        if (_uiContext is null) action();
        else _uiContext.Post(_ => action(), null);
    }

    /// <summary>
    /// Replaces the unread memos with the unread ones among those given.
    /// </summary>
    public Task MergeMemos(IEnumerable<MemoModel> memos)
    {
        UnreadMemos.Clear();
        foreach (var memo in memos.Where(m => !m.IsRead))
            UnreadMemos.Add(memo);
        SetNotificationUpdateStatus(NotificationStatus.Updated);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Confirms to the server the memos acknowledged on this device; those it accepts leave the store.
    /// </summary>
    public async Task ConfirmReceiptAsync(IMemoService memoService)
    {
        var confirmed = new List<string>();
        foreach (var id in AcknowledgedMemoStore.Load())
            if (await memoService.MarkAsRead(id))
                confirmed.Add(id);
        AcknowledgedMemoStore.Remove(confirmed);
    }
}
