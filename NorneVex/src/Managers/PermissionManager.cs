/*
 * Checks whether cloud messaging reports notifications as usable. If it does not, the manager
 * shows a localized snackbar and, a second later, opens the system notification settings.
 */
using System;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared.AppLang;
using Microsoft.UI.Xaml;
using Plugin.Firebase.CloudMessaging;
using Uno.Foundation.Logging;
using Uno.UI.Dispatching;
using Launcher = Windows.System.Launcher;

namespace NorneVex.Managers;

public class PermissionManager
{
    // Singleton
    static readonly PermissionManager _instance = new();
    public static PermissionManager Instance => _instance;

    public void EnsureNotificationPermission()
    {
        if (this.Log().IsEnabled(LogLevel.Debug))
            this.Log().Debug("Will ensure notification permission");

        // The internal method is async void, so this returns before the check finishes and the
        // caller cannot await it.
        EnsureNotificationPermissionInternal();
    }

    private async void EnsureNotificationPermissionInternal()
    {
        var isGranted = true;
        try
        {
            // Any exception from the validity check counts as permission not granted.
            await CrossFirebaseCloudMessaging.Current.CheckIfValidAsync();
        }
        catch (Exception)
        {
            isGranted = false;
        }

        if (!isGranted)
        {
            // CurrentApp is assumed to be set by the time this runs.
            AppLangManager.Instance.CurrentApp!.Permisstions.RequestNotificationsPermission.ToSnackbar().Show();
            // Notificatoins permission is denied!

            await Task.Delay(1_000);

            // Go to settings
            var result = await Launcher.LaunchUriAsync(new Uri($"ms-settings:notifications"));
        }
    }
}
