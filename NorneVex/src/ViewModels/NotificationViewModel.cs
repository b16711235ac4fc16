/*
 * Builds the displayed list from the manager's current items, newest first, and tags each wrapper
 * as read when its id is in the persisted set. It then keeps the list in step with the manager's
 * change events on the dispatcher. Marking a range writes the updated id set back to preferences.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows.Input;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Managers;
using Microsoft.Maui.Storage;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models.Collections;

namespace NorneVex.ViewModels;
/// <summary>
/// Lists notifications held by the notification manager, follows its additions and removals, and
/// keeps a persisted set of ids that have been marked, so marking survives restarts.
/// </summary>
public class NotificationViewModel : ListBaseViewModel
{
    private readonly NotificationManager _notificationManager;
    private readonly HashSet<string> _readNotificationIds;
   
    public ICommand CloseModal { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public ObservableCollection<NotificationWrapper> Items { get; set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public NotificationViewModel() : base()
    {
        CloseModal = new AsyncRelayCommand(ClearValue);

        _notificationManager = NotificationManager.Instance;
        _notificationManager.NotificationItemChanged += OnNotificationChanged;

        // The stored JSON string array holds the marked ids; a missing key gives "[]" and a
        // literal null falls back to an empty array.
        var readIdsJson = Preferences.Default.Get<string>("UnreadNotifications", "[]");
        var ids = JsonSerializer.Deserialize<string[]>(readIdsJson) ?? [];
        _readNotificationIds = new HashSet<string>(ids);
        
        // Reversed so the manager's last item sits at the top, matching inserts at index 0 below.
        Items = [.. _notificationManager.NotificationItems.Reverse().Select(n => new NotificationWrapper(n)
        {
            IsRead = _readNotificationIds.Contains(n.Id),
        })];
    }

    /// <summary>
    /// The list follows the manager as it changes; there is nothing to fetch.
    /// </summary>
    protected override Task LoadItems() => Task.CompletedTask;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnNotificationChanged(object? sender, NotificationModel e)
    {
        Dispatch(() =>
        {
            var exist = Items.FirstOrDefault(n => n.NotificationId.Equals(e.Id));

            // A notification the hub took back leaves the list; duplicates by id are never added.
            if (!_notificationManager.NotificationItems.Contains(e))
            {
                if (exist is not null) Items.Remove(exist);
                return;
            }
            if (exist is not null) return;
            
            NotificationWrapper notification = new(e)
            {
                IsRead = false,
            };

            MarkAsRead(Items.Count, 1);

            // Index 0 keeps newly arrived notifications above older ones.
            Items.Insert(0, notification);

        });
       
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MarkAsRead(int startIndex, int count)
    {
        // Skip and Take clamp out-of-range values instead of throwing: with 5 items, MarkAsRead(3,
        // 4) marks only items 3 and 4, and a start of 5 or more marks none.
        var itemsToMark = Items.Skip(startIndex).Take(count).ToList();

        foreach (var notification in itemsToMark)
        {
            if (!notification.IsRead && !_readNotificationIds.Contains(notification.NotificationId))
            {
                notification.MarkAsRead();

                _readNotificationIds.Add(notification.NotificationId);
            }
        }

        // The whole set is written on every call, even when nothing new was marked.
        var json = JsonSerializer.Serialize(_readNotificationIds);
        Preferences.Default.Set("UnreadNotifications", json);

    }

    /// <summary>
    /// Clears only the displayed list; the manager's items and the stored ids stay as they are.
    /// </summary>
    private Task ClearValue()
    {
        Items?.Clear();
        return Task.CompletedTask;
    }
}
