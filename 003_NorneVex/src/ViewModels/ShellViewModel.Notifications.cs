using System.Runtime.CompilerServices;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Enums;

namespace NorneVex.ViewModels;
/// <summary>
/// Opens the notification modal for each notification the manager raises; not yet in the build
/// (NotificationManager, Strings, NavigationHost exist nowhere). The constructor is to call
/// ListenToNotifications().
/// </summary>
public partial class ShellViewModel
{
    private NotificationManager _notificationManager;
    public NotificationManager Notification { get => _notificationManager; [MethodImpl(MethodImplOptions.NoInlining)] set => _notificationManager = value; }

    private void ListenToNotifications()
    {
        _notificationManager = Strings.Request(Strings.ShellViewModelField);
        // The handler returns at its first await, so the two-second delay after it holds back
        // neither the caller nor the modal.
        _notificationManager.NotificationItemChanged += async (sender, notification) =>
        {
            // Navigation is queued through the dispatcher because the event can arrive off the UI
            // thread.
            _ = Task.Factory.StartNew(() =>
            {
                Dispatch(() =>
                {
                    var queryObj = new NotificationQueryObject { Data = notification };
                    // Each notification opens its own pop-up modal with the notification passed as
                    // query data.
                    NavigationHost.Current.Navigator?.Next(PageKind.NotificationModal, queryObj, popUpModal: true);                  
                });
            });

           await Task.Delay(2000);
        };
    }
}
