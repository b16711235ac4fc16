/*
 * Prompts for storage and location permission and brings up an access modal when a permission
 * changes. CheckAccessAsync acts only when an alert service resolves and the core window is not
 * yet activated; each permission that comes back denied gets its own alert offering to request
 * again, open device settings or skip. PermissionChanged reads the shell's current route and shows
 * the access modal everywhere except the splash, alert and login pages or an empty route,
 * reporting whether it did.
 */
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
/// The storage/location access prompts (ActivateAsync's check in the first commit); not in the
/// build: the alert service, its options, icons and the permission calls exist nowhere.
/// </summary>
public partial class ActivationHandler
{
    private async Task CheckAccessAsync()
    {
        // A null alert service skips the whole check, including the permission requests.
        var alertService = _services.GetService<IAlertService>();

        // Once the core window is activated the check does nothing, so the prompts belong to the
        // time before that.
        if (alertService is not null && !Uno.WinUI.Helpers.WindowHelpers.IsCoreWindowActivated)
        {
            // Only a false result raises the storage alert.
            if (await _storageService.StorageCheckAndRequestPermissionAsync() is false)
            {
                // Show is not awaited, so the location check below runs while this alert may still
                // be up; the skip command only completes.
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

            // Location is checked whatever storage answered, so both alerts can be raised in one
            // run.
            if (await _locationService.LocationCheckAndRequestPermissionAsync() is false)
            {
                // Laid out like the storage alert, with the GPS resource keys and the location
                // service's request and settings calls.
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
    /// Both arguments pass through unchanged to ShowAccessModal; false means no modal was shown.
    /// </summary>
    private async Task<bool> PermissionChanged(AppPermission? alert = null, bool isLocationChanged = false)
    {
        var routeData = Shell.Current.GetNavigation();

        // A missing navigation or route becomes the empty string, which the next check treats like
        // the startup pages.
        string? host = routeData?.Route ?? string.Empty;

        if (host is "SplashPage" || host is "AlertController" || host is "LoginPage" || host is "")
        {
            return false;
        }

        // Awaited, so true comes back only after the modal call's task completes.
        await _navServcie.ShowAccessModal(alert, isLocationChanged);

        return true;
    }
}
