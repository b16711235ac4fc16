using System.Runtime.CompilerServices;
using NorneVex.Wrappers;
using NorneVex.Managers;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;
/// <summary>
/// Connects to the notifications hub once signed in and counts what it sent for the menu's badge.
/// </summary>
public partial class ShellViewModel
{
    private readonly LornetiaClient _client;
    private NotificationManager _notificationManager;
    public NotificationManager Notification { get => _notificationManager; [MethodImpl(MethodImplOptions.NoInlining)] set => _notificationManager = value; }

    /// <summary>
    /// The number of notifications held, shown on the notifications menu entry; none shows no badge.
    /// </summary>
    public string NotificationsBadge => _notificationManager.NotificationItems.Count is > 0 and var count ? count.ToString() : null;

    public ShellViewModel(LornetiaClient client)
    {
        _client = client;
        ListenToNotifications();
    }

    private void ListenToNotifications()
    {
        _notificationManager = NotificationManager.Instance;
        _notificationManager.NotificationItemChanged += (sender, notification) => OnPropertyChanged(nameof(NotificationsBadge));
        _client.OnNotificationsRecieved += (sender, notifications) => _notificationManager.AddNotifications(notifications);
        _client.OnRemoveNotifications += (sender, ids) => Array.ForEach(ids, _notificationManager.RemoveNotification);
        _ = ProcessAndDoSafeAsync(_client.ConnectAsync);
    }
}
