/*
 * Starts, stops and resumes tracking, exposing its state and a change event; a start returns
 * success or why it was refused.
 */
namespace NorneVex.Interfaces;

public interface ITrackingService
{
    bool IsTracking { get; }
    event EventHandler<bool>? TrackingStateChanged;
    Task<TrackingStartResult> StartTracking();
    Task StopTracking();
    Task ResumeIfEnabled();
}

public enum TrackingStartResult
{
    Started,
    PermissionDenied,
    DisabledByServer,
    LocationServicesDisabled,
}
