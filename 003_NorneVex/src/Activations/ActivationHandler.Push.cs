using System.Diagnostics;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.AdminPanel;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Animations;
using NorneVex.Controls;
using NorneVex.Dialogs;
using NorneVex.Extensions;
using NorneVex.Helpers;
using NorneVex.Interfaces;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Services.IServices;
using NorneVex.ViewModels;
using NorneVex.ViewModels.Account;
using NorneVex.Views.Accounts;
using NorneVex.Views.NewAttendances;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Composition;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Newtonsoft.Json;
using Plugin.Firebase.CloudMessaging;
using Plugin.Firebase.CloudMessaging.EventArgs;

namespace NorneVex.Activations;
/// <summary>
/// Push notifications (Firebase), device settings and the storage/location access prompts; not yet
/// in the build: the push package is not served and the location and device services have no
/// desktop implementation. The constructor is to call SetDeviceInformation() and RegisterFirebase(),
/// and Activate() CheckAccessAsync().
/// </summary>
public partial class ActivationHandler
{
    private readonly ILocationService _locationService;
    private readonly IDeviceService _deviceService;

    private async Task RegisterFirebase()
    {
        _logger.LogInformation($"ActivationHandler: Starting firbase registration.");
        try
        {
            // Handlers are attached before registration starts, so nothing delivered after
            // registration completes arrives without a listener.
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
    /// async void event handler. Every notification vibrates; whether a sound follows depends on
    /// the stored settings.
    /// </summary>
    private async void Messaging_NotificationReceived(object? sender, FCMNotificationReceivedEventArgs e)
    {
        _logger.LogInformation($"ActivationHandler: FCM Notification Received with Data: {e.Notification.Data}");

        Debug.WriteLine($"FCM Notification Received with Data: {e.Notification.Data}");
        Vibration.Default.Vibrate(TimeSpan.FromMilliseconds(100));

        var settings = await _locationService.GetSettings();

        // With no settings there is vibration only, no sound.
        if (settings is null)
            return;

        _logger.LogInformation($"ActivationHandler: FCM Sound Type: {settings!.NotificationType.ToString()}");

        Debug.WriteLine($"FCM Sound Type: {settings.NotificationType.ToString()}");

        // InApp and Remote both play the bundled "fcm_sound1". Custom plays the stored sound name.
        // Any other type plays nothing.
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

    /// <summary>
    /// A valid token opens Home. Otherwise Login opens with the stored user identifier filled in.
    /// </summary>
    private async void Messaging_NotificationOpened(object? sender, FCMNotificationOpenedEventArgs e)
    {
        _logger.LogInformation($"ActivationHandler: FCM Notification Opened");

        Debug.WriteLine($"FCM Notification Opened");

        var isValidToken = _token.IsValidToken();

        if (isValidToken)
        {
            await _navServcie.NavigateRouteAsync(this, AppRoutes.Home);
        }
        else
        {
            await _navServcie.NavigateRouteAsync(this, AppRoutes.Login);
            // The route is shown first, then the view receives the LoginDto. The null-forgiving
            // operator does not stop GetUserIdentifier from returning null.
            await _navServcie.NavigateViewAsync<LoginPage>(this, data: new LoginDto
            {
                UserName = _token.GetUserIdentifier()!
            });
        }

    }

    private async Task CheckAccessAsync()
    {
        var alertService = _services.GetService<IAlertService>();

        // Prompts appear only when an IAlertService is registered and the core window has not been
        // activated yet.
        if (alertService is not null && !Uno.WinUI.Helpers.WindowHelpers.IsCoreWindowActivated)
        {
            // Each denial shows its own alert with request, settings and skip buttons. Storage and
            // location are checked independently, so both alerts can appear.
            if (await _storageService.StorageCheckAndRequestPermissionAsync() is false)
            {
                alertService.Show(new AlertType
                {
                    Message = _storageService.Description,
                    Header = "ML_Services_AccessModal_StorageOptions_Header".GetLocalized(),
                    Title = "",
                    Orientation = Orientation.Vertical,
                    Icon = FluentIcons.AppIconInformation24Regular,
                    Spin = true,
                    Buttons = [
                        new AlertButton { Icon = FluentIcons.ArrowRight20Regular  , Content = "ML_Services_AccessModal_StorageOptions_Request".GetLocalized() , Appearance = ControlAppearance.Primary , Command = new AsyncRelayCommand(() => _storageService.RequestStorageReadAndWritePermissionAsync()) , Style = UIHelper.Resource<Style>("TextBlockPrimaryButton") },
                        new AlertButton { Icon = FluentIcons.Settings20Regular , Content = "ML_Services_AccessModal_StorageOptions_Settings".GetLocalized() , Appearance = ControlAppearance.Primary , Command = new AsyncRelayCommand(() => _storageService.OpenDeviceSettingsAsync()) },
                        new AlertButton { Content = "ML_Services_AccessModal_StorageOptions_SKIP".GetLocalized() , Command = new AsyncRelayCommand(() => Task.CompletedTask) }
                    ]
                });
            }

            if (await _locationService.LocationCheckAndRequestPermissionAsync() is false)
            {
                alertService.Show(new AlertType
                {
                    Message = _locationService.Description,
                    Header = "ML_Services_AccessModal_GpsOptions_Header".GetLocalized(),
                    Title = "",
                    Orientation = Orientation.Vertical,
                    Icon = FluentIcons.AppIconInformation24Regular,
                    Spin = true,
                    Buttons = [
                        new AlertButton { Icon = FluentIcons.ArrowRight20Regular  , Content = "ML_Services_AccessModal_GpsOptions_RequestAccess".GetLocalized() , Appearance = ControlAppearance.Primary , Command = new AsyncRelayCommand(() => _locationService.RequestPermissionsAsync()) , Style = UIHelper.Resource<Style>("TextBlockPrimaryButton") },
                        new AlertButton { Icon = FluentIcons.Settings20Regular , Content = "ML_Services_AccessModal_GpsOptions_Settings".GetLocalized() , Appearance = ControlAppearance.Primary , Command = new AsyncRelayCommand(() =>  _locationService.OpenDeviceSettingsAsync()) },
                        new AlertButton { Content = "ML_Services_AccessModal_GpsOptions_SKIP".GetLocalized() , Command = new AsyncRelayCommand(() => Task.CompletedTask) }
                    ]
                });
            }
        }
    }

    /// <summary>
    /// Returns false without showing anything while on the splash, alert or login route, or when
    /// there is no route. Otherwise it shows the access modal and returns true.
    /// </summary>
    private async Task<bool> PermissionChanged(AppPermission? alert = null, bool isLocationChanged = false)
    {
        var routeData = Shell.Current.GetNavigation();

        // A missing navigation entry or route counts as the empty route.
        string? host = routeData?.Route ?? string.Empty;

        if (host is "SplashPage" || host is "AlertController" || host is "LoginPage" || host is "")
        {
            return false;
        }

        await _navServcie.ShowAccessModal(alert, isLocationChanged);

        return true;
    }

    /// <summary>
    /// Runs on the thread pool and is not awaited, so device settings may arrive after
    /// construction.
    /// </summary>
    private void SetDeviceInformation()
    {
        _logger.LogInformation($"ActivationHandler: Starting setting device information");
        Task.Run(async () =>
        {
            var settingsResult = await _deviceService.GetSettings();

            if (settingsResult != null)
            {
                // With no settings or no custom sound stored, it logs a warning and stops here.
                if (settingsResult.NotificationCustomSound is null)
                {
                    _logger.LogWarning($"ActivationHandler: Custom notification sound is not set");

                    return;
                }

                _logger.LogWarning($"ActivationHandler: Custom unset notification sound is not set");

                using var soundController = new SoundController("fcm_sound1");
            }
        });

    }
}
