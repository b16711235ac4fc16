/*
 * Hooks Firebase Cloud Messaging events when an instance is built and reacts to two of them. A
 * tapped notification has its "type" data entry read, and the handler returns when that entry is
 * empty. A changed token, when a user is logged in, leads to a telemetry event carrying the user
 * id and the device id from FirebaseService. Both async handlers catch their own exceptions,
 * because async void leaves no caller to receive them.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Core.Utilities;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Plugin.Firebase.CloudMessaging;
using System;
using static System.Net.Mime.MediaTypeNames;

namespace NorneVex.Managers
{
    public class PushNotificationManager
    {
        private const int TOKEN_ATTEMPTS = 5;

        /// <summary>
        /// Building the singleton runs the constructor once and subscribes the handlers. Each
        /// further instance made with new subscribes its own handlers as well.
        /// </summary>
        private static readonly PushNotificationManager _instance = new();
        public static PushNotificationManager Instance => _instance;

        public PushNotificationManager()
        {
            CrossFirebaseCloudMessaging.Current.NotificationReceived += OnNotificationRecieved;
            CrossFirebaseCloudMessaging.Current.NotificationTapped += OnNotificationTapped;
            CrossFirebaseCloudMessaging.Current.Error += OnError;
            CrossFirebaseCloudMessaging.Current.TokenChanged += OnTokenChanged;
        }

        private void OnNotificationRecieved(object? sender, Plugin.Firebase.CloudMessaging.EventArgs.FCMNotificationReceivedEventArgs e)
        {
        }

        private async void OnNotificationTapped(object? sender, Plugin.Firebase.CloudMessaging.EventArgs.FCMNotificationTappedEventArgs e)
        {
            try
            {
                // Reading the entry may throw, for example on a missing key, and the catch below
                // logs that.
                string? type = e.Notification.Data["type"];

                if (string.IsNullOrEmpty(type))
                    return;
            }
            catch (Exception ex)
            {
                await LogService.Instance.LogAsync(ex);
            }
        }

        private void OnError(object? sender, Plugin.Firebase.CloudMessaging.EventArgs.FCMErrorEventArgs e)
        {
        }

        private async void OnTokenChanged(object? sender, Plugin.Firebase.CloudMessaging.EventArgs.FCMTokenChangedEventArgs e)
        {
            try
            {
                var logger = StaticLoggerProvider.CreateLogger<PushNotificationManager>();

                string token = e.Token;

                // Resolved from the Shell's service provider on each event. GetRequiredService
                // throws if IAuthService is not registered, and the catch absorbs that.
                var authService = Shell.Current.Services.GetRequiredService<IAuthService>();

                if (!authService.IsLogin)
                    return;

                var user = authService.CurrentUser;

                // A logged-in state without a current user is logged as a warning and skipped.
                if (user == null)
                {
                    logger.LogWarning("User not logged in");
                    return;
                }

                string deviceId = await FirebaseService.Instance.GetDeviceIdAsync(logger);

                // The event is typed NEW_LOGIN and carries the device id, not the new token.
                await TelemetryManager.Instance.CreateEventAsync
                    (
                            user.Id,
                            "UPDATE_TOKEN",
                            "Update token using event",
                            deviceId,
                            EventModelType.NEW_LOGIN
                            );
            }
            catch(Exception ex)
            {

            }
        }
    }
}
