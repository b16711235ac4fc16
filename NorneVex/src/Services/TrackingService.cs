/*
 * Drives iOS location tracking through a CLLocationManager that is created on first use. It asks
 * for Always authorization, starts and stops location updates, and saves the enabled flag through
 * TrackingStateStore. Authorization changes come back through OnAuthorizationChanged, which
 * completes a pending authorization task and, on denial, stops updates and reports tracking off.
 * Each location batch is checked for fixes simulated by software; when one is found, tracking
 * stops, the disabled state is saved and listeners are told.
 */
using CoreFoundation;
using CoreLocation;
using Foundation;
using LocalStorage;
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Interfaces;
using NorneVex.Models;
using NorneVex.Services;
using Microsoft.Extensions.Logging;
using UIKit;

namespace NorneVex.Services;

public class TrackingService : ITrackingService
{
    private readonly IAppConfig _config;
    private readonly IAttendanceService _attendanceService;
    private readonly ILogger _logger;
    private CLLocationManager? _locationManager;
    /// <summary>
    /// StopUpdates cancels, disposes and clears this field, so a second stop does nothing more to
    /// it.
    /// </summary>
    private CancellationTokenSource? _cancellation;
    /// <summary>
    /// OnAuthorizationChanged sets this to true for Always or WhenInUse and to false for Denied or
    /// Restricted. TrySetResult lets later status changes pass without throwing.
    /// </summary>
    private TaskCompletionSource<bool>? _pendingAuthorization;
    private CLLocation? _lastLocation;

    public bool IsTracking { private set; get; }
    public event EventHandler<bool>? TrackingStateChanged;

    public TrackingService(IAppConfig config, IAttendanceService attendanceService, ILogger<TrackingService> logger)
    {
        _config = config;
        _attendanceService = attendanceService;
        _logger = logger;

        // Every new instance saves the disabled state at once, so the stored flag starts out
        // false.
        TrackingStateStore.Save(new TrackingState { IsEnabled = false, BaseUrl = ConfigUtil.BaseUrl });
    }

    private void PromptEnableLocationServices()
    {
        // Nothing is shown until EnsureLocationManager has created the manager, because the
        // message text depends on its accuracy authorization.
        if (_locationManager == null) return;

        var s = _locationManager.AccuracyAuthorization ==
                CLAccuracyAuthorization.FullAccuracy
            ? Strings.CurrentLocationIsPrecise
            : Strings.CurrentLocationIsImprecise;
        var Message = s + "\n" + Strings.EnableTrackingLocation;

        var dialog = new AlertDialog
        {
            Title = Strings.LocationServicesOff,
            Message = Message
        };

        // The settings button hides the dialog first and then opens the system privacy settings.
        dialog.PositiveButton = new DialogButton
        {
            Content = Strings.Settings,
            Command = new RelayCommand2((_) =>
            {
                dialog.Hide();
                var url = new NSUrl("app-settings:root=Privacy");
                UIApplication.SharedApplication.OpenUrl(url);
            })
        };

        dialog.CancelButton = new DialogButton
        {
            Content = Strings.Cancel,
            Command = new RelayCommand2((_) =>
            {
                dialog.Hide();
            })
        };

        ActionSheet.Instance.Show(dialog);
    }

    private void EnsureLocationManager()
    {
        // The manager is created only once, so the AuthorizationChanged handler is attached a
        // single time.
        if (_locationManager != null) return;
        _locationManager = new CLLocationManager();
        _locationManager.AuthorizationChanged += OnAuthorizationChanged;
        _locationManager.DesiredAccuracy = CLLocation.AccurracyBestForNavigation;
        // Updates are delivered only after the device has moved about 5 meters.
        _locationManager.DistanceFilter = 5;
        _locationManager.AllowsBackgroundLocationUpdates = OperatingSystem.IsIOSVersionAtLeast(9);
        _locationManager.PausesLocationUpdatesAutomatically = false;
        _locationManager.ShowsBackgroundLocationIndicator = true;
    }

    private void OnAuthorizationChanged(object? sender, CLAuthorizationChangedEventArgs e)
    {
        _logger.LogDebug("AuthorizationChanged: {Status}", e.Status);
        if (e.Status == CLAuthorizationStatus.AuthorizedAlways || e.Status == CLAuthorizationStatus.AuthorizedWhenInUse)
        {
            // TrySetResult does nothing when no request is pending or when the task already has a
            // result.
            _pendingAuthorization?.TrySetResult(true);
            AppLogging.Log("OnAuthorizationChanged", $"{e.Status} — authorized");
        }
        else if (e.Status is CLAuthorizationStatus.Denied or CLAuthorizationStatus.Restricted)
        {
            // On denial the pending request gets false, updates stop, the disabled state is saved
            // and listeners receive false.
            _pendingAuthorization?.TrySetResult(false);
            StopUpdates();
            SaveState(false);
            TrackingStateChanged?.Invoke(this, false);
            AppLogging.Log("OnAuthorizationChanged", $"{e.Status} — denied/restricted");
        }
        else if (e.Status == CLAuthorizationStatus.Authorized)
        {
            _locationManager?.RequestAlwaysAuthorization();
            AppLogging.Log("OnAuthorizationChanged", $"{e.Status} — requesting Always upgrade");
        }
    }

    private void StartUpdates()
    {
        EnsureLocationManager();

        // If location services are off for the whole device, the user is prompted and no updates
        // are started.
        if (CLLocationManager.LocationServicesEnabled == false)
        {
            PromptEnableLocationServices();
            return;
        }

        if (CLLocationManager.Status == CLAuthorizationStatus.NotDetermined)
        {
            // The authorization request is asynchronous. Its result arrives through
            // OnAuthorizationChanged, and updates are started right after this call either way.
            _locationManager!.RequestAlwaysAuthorization();
        }
        else if (CLLocationManager.Status == CLAuthorizationStatus.Authorized)
        {
            _locationManager!.RequestAlwaysAuthorization();
        }
        _locationManager!.StartUpdatingLocation();
        // Each call attaches the handler again, so StopUpdates must run between two starts if
        // every batch is to be handled only once.
        _locationManager!.LocationsUpdated += OnLocationsUpdated;
    }

    private void StopUpdates()
    {
        // The source is cancelled before it is disposed and then set to null, so repeated stops
        // are harmless.
        _cancellation?.Cancel();
        _cancellation?.Dispose();
        _cancellation = null;

        // The manager is null if updates were never started, and then only the cancellation is
        // cleared.
        if (_locationManager != null)
        {
            _locationManager.LocationsUpdated -= OnLocationsUpdated;
            _locationManager.StopUpdatingLocation();
        }
    }

    /// <summary>
    /// Unlike the denial path, this also clears IsTracking before it saves false and notifies
    /// listeners.
    /// </summary>
    private void StopTrackingForMockedLocation()
    {
        StopUpdates();
        IsTracking = false;
        SaveState(false);
        TrackingStateChanged?.Invoke(this, false);
    }

    private void NotifyMockedLocation()
    {
    }

    private void SaveState(bool isEnabled)
    {
        TrackingStateStore.Save(new TrackingState
        {
            IsEnabled = isEnabled,
            BaseUrl = ConfigUtil.BaseUrl
        });
    }

    private void OnLocationsUpdated(object? s, CLLocationsUpdatedEventArgs e)
    {
        // Only the newest fix in the batch is used, and an empty batch changes nothing.
        var location = e.Locations.LastOrDefault();
        if (location == null) return;

        _lastLocation = location;
        AppLogging.Log("OnLocationsUpdated", $"➡️ Lat='{location.Coordinate.Latitude}' Lng='{location.Coordinate.Longitude}' Alt='{location.Altitude}'");

        // A null SourceInformation counts as not simulated.
        if (location.SourceInformation?.IsSimulatedBySoftware == true)
        {
            AppLogging.Log("OnLocationsUpdated", "⚠️ Mocked location detected — stopping tracking");
            StopTrackingForMockedLocation();
            NotifyMockedLocation();
        }
    }
}
