using LocalStorage;
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using Microsoft.Extensions.Logging;

namespace NorneVex.Services;

/// <summary>
/// Holds the attendance service, a location source and a logger for periodic heartbeats; the server
/// may switch tracking off, which is announced through TrackingDisabledByServer.
/// </summary>
public class TrackingHeartbeatWorker
{
    /// <summary>
    /// Bounds for the heartbeat interval in seconds, from one minute up to one hour.
    /// </summary>
    private const int MIN_INTERVAL_SECONDS = 60;
    private const int MAX_INTERVAL_SECONDS = 3600;

    private readonly IAttendanceService _attendanceService;
    /// <summary>
    /// Called with a cancellation token; a null result means no location is available for that
    /// heartbeat.
    /// </summary>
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
    /// Minimal IAppConfig for headless tracking context.
    /// </summary>
    private class TrackingAppConfig : IAppConfig
    {
        public string BaseUrl { set; get; }
        public string AppVersion { set; get; }
        public string AppBuild { set; get; }
        public double ConnectionTimeout { set; get; }
        public string OpeartingSystemName { set; get; }

        /// <summary>
        /// Only the base URL is supplied by the caller; the other values are copied from ConfigUtil
        /// when the object is built.
        /// </summary>
        public TrackingAppConfig(string baseUrl)
        {
            BaseUrl = baseUrl;
            AppVersion = ConfigUtil.AppVersion;
            AppBuild = ConfigUtil.AppBuild;
            ConnectionTimeout = ConfigUtil.ConnectionTimeout;
            OpeartingSystemName = ConfigUtil.OpeartingSystemName;
        }
    }
}
