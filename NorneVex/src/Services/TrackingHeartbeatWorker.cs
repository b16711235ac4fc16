/*
 * Runs a repeating location heartbeat loop. Each pass asks the injected provider for a location,
 * sends it through the attendance service, and uses the interval from the server's answer for the
 * next wait. The loop ends when the server switches tracking off or the token is cancelled.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using Microsoft.Extensions.Logging;
using Lornetia.MobileApp.Core;

namespace NorneVex.Services;

public class TrackingHeartbeatWorker
{
    /// <summary>
    /// The bounds are in seconds and apply to the wait after the minutes are converted.
    /// </summary>
    private const int MIN_INTERVAL_SECONDS = 60;
    private const int MAX_INTERVAL_SECONDS = 3600;

    private readonly IAttendanceService _attendanceService;
    private readonly Func<CancellationToken, Task<LocationHeartbeatModel?>> _locationProvider;
    private readonly ILogger _logger;

    public event EventHandler? TrackingDisabledByServer;

    public TrackingHeartbeatWorker(
        IAttendanceService attendanceService,
        Func<CancellationToken, Task<LocationHeartbeatModel?>> locationProvider,
        ILogger logger)
    {
        _attendanceService = attendanceService;
        _locationProvider = locationProvider;
        _logger = logger;
    }

    /// <summary>
    /// Sends a heartbeat now and then every interval the server answers (kept within the bounds
    /// above) until cancelled or until the server switches tracking off. A failed heartbeat is
    /// logged and the next one is tried.
    /// </summary>
    public async Task RunAsync(int intervalMinutes, CancellationToken cancellationToken)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                // A null location skips the send but still waits, using the last interval the
                // server returned or, if none has come yet, the caller's start value.
                var heartbeat = await _locationProvider(cancellationToken);
                if (heartbeat != null)
                {
                    var result = await _attendanceService.SendHeartbeat(heartbeat);
                    // When the server switches tracking off, the event is raised once and the
                    // method returns at once, with no further delay.
                    if (!result.TrackingEnabled)
                    {
                        TrackingDisabledByServer?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                    intervalMinutes = result.IntervalMinutes;
                }
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                // The filter lets cancellation leave the loop as an exception, while any other
                // failure is logged and the loop waits and tries again.
                _logger.LogWarning(ex, "Heartbeat failed");
            }
            // Example: 0 minutes gives 0 seconds, which is raised to 60; 90 minutes gives 5400
            // seconds, which is cut to 3600. Cancelling during this wait throws
            // OperationCanceledException out of RunAsync.
            await Task.Delay(TimeSpan.FromSeconds(Math.Clamp(intervalMinutes * 60, MIN_INTERVAL_SECONDS, MAX_INTERVAL_SECONDS)), cancellationToken);
        }
    }
}
