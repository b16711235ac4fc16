/*
 * Starts and stops location reporting for attendance. StartTracking first checks location access,
 * then the server's tracking config, and only then starts a worker on a fresh cancellation token,
 * which StopTracking cancels. Every change of IsTracking goes through SetTracking, which saves the
 * flag so ResumeIfEnabled can restart tracking on a later launch.
 */
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Interfaces;
using NorneVex.Models;
using Microsoft.Extensions.Logging;

namespace NorneVex.Services;

/// <summary>
/// Desktop tracking (TrackingService.cs is the iOS one, on CoreLocation): while tracking is on, a
/// TrackingHeartbeatWorker sends the location service's position to the server. The enabled flag is
/// kept through TrackingStateStore.
/// </summary>
public class TrackingService : ITrackingService
{
    private readonly IAppConfig _config;
    private readonly IAttendanceService _attendanceService;
    private readonly ILocationService _locationService;
    private readonly ILogger _logger;
    private CancellationTokenSource? _cancellation;

    public bool IsTracking { private set; get; }
    public event EventHandler<bool>? TrackingStateChanged;

    public TrackingService(IAppConfig config, IAttendanceService attendanceService, ILocationService locationService, ILogger<TrackingService> logger)
    {
        _config = config;
        _attendanceService = attendanceService;
        _locationService = locationService;
        _logger = logger;
    }

    public async Task<TrackingStartResult> StartTracking()
    {
        // A second start while running reports Started and makes no second worker.
        if (IsTracking) return TrackingStartResult.Started;
        try
        {
            // Access problems come back as results, not exceptions, so callers can tell a disabled
            // location service from a refused permission.
            await _locationService.EnsureLocationAccess();
        }
        catch (LocationNotEnabledException)
        {
            return TrackingStartResult.LocationServicesDisabled;
        }
        catch (LocationNotPermittedException)
        {
            return TrackingStartResult.PermissionDenied;
        }

        var config = await _attendanceService.GetTrackingConfig();
        if (!config.TrackingEnabled) return TrackingStartResult.DisabledByServer;

        var worker = new TrackingHeartbeatWorker(_attendanceService, ReadHeartbeatAsync, _logger);
        // When the server turns tracking off, the worker's event stops tracking here, which also
        // saves the flag as off.
        worker.TrackingDisabledByServer += async (_, _) => await StopTracking();
        _cancellation = new CancellationTokenSource();
        SetTracking(true);
        // This is not awaited, so the start returns at once. The worker gets the server's interval
        // and the token that StopTracking cancels.
        _ = worker.RunAsync(config.IntervalMinutes, _cancellation.Token);
        return TrackingStartResult.Started;
    }

    public Task StopTracking()
    {
        _cancellation?.Cancel();
        _cancellation = null;
        // The flag is saved and the event raised only on a real change from tracking to stopped.
        if (IsTracking) SetTracking(false);
        return Task.CompletedTask;
    }

    public async Task ResumeIfEnabled()
    {
        if (TrackingStateStore.Load()?.IsEnabled == true)
            await StartTracking();
    }

    private async Task<LocationHeartbeatModel?> ReadHeartbeatAsync(CancellationToken cancellationToken)
    {
        var location = await _locationService.GetLocation();
        return location == null ? null : new LocationHeartbeatModel
        {
            Latitude = location.Latitude,
            Longitude = location.Longitude,
            AccuracyMeters = location.AccuracyMeters,
            TimestampUtc = location.TimestampUtc,
        };
    }

    private void SetTracking(bool isTracking)
    {
        IsTracking = isTracking;
        // The state is saved before the event fires, together with the current base URL, so
        // listeners and later launches see the same state.
        TrackingStateStore.Save(new TrackingState { IsEnabled = isTracking, BaseUrl = _config.BaseUrl });
        TrackingStateChanged?.Invoke(this, isTracking);
    }
}
