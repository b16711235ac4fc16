/*
 * Connects Firebase Cloud Messaging to the app by subscribing to the received and opened events
 * and then registering the device for push. A received notification vibrates for 100 ms and plays
 * a sound picked from the stored user settings. An opened notification navigates to home when the
 * token is valid, or to login otherwise. Both handlers and the startup check of the custom sound
 * use the logger, file storage, token and navigation fields set in the other part of the class.
 */
using System.Diagnostics;
using Lornetia.MobileApp.Core.Services.Common;
using Lornetia.MobileApp.Shared;
using NorneVex.Models;
using Microsoft.Extensions.Logging;
using Plugin.Firebase.CloudMessaging;
using Plugin.Firebase.CloudMessaging.EventArgs;
using Stubs.Devices;

namespace NorneVex.Activations;
/// <summary>
/// Push notifications (Firebase, a stand-in in stubs/Push) and the notification sound settings; the
/// constructor calls SetDeviceInformation() and RegisterFirebase().
/// </summary>
public partial class ActivationHandler
{
    private async Task RegisterFirebase()
    {
        _logger.LogInformation($"ActivationHandler: Starting firbase registration.");
        // Any exception from subscribing or registering is only logged here, so the returned task
        // still completes normally. If a subscription throws, registration is skipped.
        try
        {
            CrossFirebaseCloudMessaging.Current.NotificationReceived += Messaging_NotificationReceived;
            CrossFirebaseCloudMessaging.Current.NotificationOpened += Messaging_NotificationOpened;

            _logger.LogInformation($"ActivationHandler: CrossFirebase notification opened.");
            // Register for push notifications
            await CrossFirebaseCloudMessaging.Current.RegisterForPushNotificationsAsync();

            _logger.LogInformation($"ActivationHandler: firbase registered successfully.");
        }
        catch (Exception ex)
        {
            _logger.LogError($"Firebase Registration Failed With Error : {ex.Message}", ex);
            Debug.WriteLine($"Firebase Registration Failed With Error : {ex.Message}");

        }

    }


    /// <summary>
    /// The vibration comes before the settings read, so a user with no stored settings still feels
    /// it but hears no sound.
    /// </summary>
    private async void Messaging_NotificationReceived(object? sender, FCMNotificationReceivedEventArgs e)
    {
        _logger.LogInformation($"ActivationHandler: FCM Notification Received with Data: {e.Notification.Data}");

        Debug.WriteLine($"FCM Notification Received with Data: {e.Notification.Data}");
        Vibration.Default.Vibrate(TimeSpan.FromMilliseconds(100));

        var settings = await _storageService.GetUserSettings();

        if (settings is null)
            return;

        _logger.LogInformation($"ActivationHandler: FCM Sound Type: {settings!.NotificationType.ToString()}");

        Debug.WriteLine($"FCM Sound Type: {settings.NotificationType.ToString()}");

        // InApp and Remote both play fcm_sound1, and Custom plays NotificationCustomSound only
        // when it is non-empty. Custom with a null or empty name, and any other type, play
        // nothing. Each controller is disposed once PlayAsync completes.
        if (settings.NotificationType == NotificationTypeEnum.InApp)
        {
            using var soundController = new SoundController("fcm_sound1");

            await soundController.PlayAsync();
        }
        else if (settings.NotificationType == NotificationTypeEnum.Custom && settings.NotificationCustomSound is { Length: > 0 })
        {
            using var soundController = new SoundController(settings.NotificationCustomSound);

            await soundController.PlayAsync();
        }
        else if (settings.NotificationType == NotificationTypeEnum.Remote)
        {
            using (var soundController = new SoundController("fcm_sound1"))
            {

                await soundController.PlayAsync();
            }
        }
    }

    private async void Messaging_NotificationOpened(object? sender, FCMNotificationOpenedEventArgs e)
    {
        _logger.LogInformation($"ActivationHandler: FCM Notification Opened");

        Debug.WriteLine($"FCM Notification Opened");

        // Token validity is read once, when the notification is opened, and alone decides the
        // target page.
        var isValidToken = _token.IsValid;

        if (isValidToken)
        {
            await _navServcie.NavigateTo(PageUrls.HOME);
        }
        else
        {
            // The login page opens with the last signed-in user's email filled in.
            await _navServcie.NavigateTo(PageUrls.LOGIN, new LoginModel
            {
                Email = Settings.LastestLoginUser
            });
        }

    }

    private void SetDeviceInformation()
    {
        _logger.LogInformation($"ActivationHandler: Starting setting device information");
        // The settings read runs on the thread pool and the task is not awaited, so the
        // constructor returns at once and any exception stays inside the discarded task.
        Task.Run(async () =>
        {
            var settingsResult = await _storageService.GetUserSettings();

            if (settingsResult != null)
            {
                // Null settings skip everything, and a null custom sound only logs a warning and
                // returns.
                if (settingsResult.NotificationCustomSound is null)
                {
                    _logger.LogWarning($"ActivationHandler: Custom notification sound is not set");

                    return;
                }

                _logger.LogWarning($"ActivationHandler: Custom unset notification sound is not set");

                // Reached only when a custom sound name is set, even an empty one; the controller
                // is created for fcm_sound1 and disposed when the block ends.
                using var soundController = new SoundController("fcm_sound1");
            }
        });

    }
}
