using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Interfaces;
using Stubs.Devices;

namespace NorneVex.Services;

/// <summary>
/// Desktop location (LocationService.cs is the iOS one): Uno's X11 runtime does not implement
/// Geolocator, so the position comes from the GPS stand-in.
/// </summary>
public class LocationService(StandInGps gps) : ILocationService
{
    public Task EnsureLocationAccess() => gps.State switch
    {
        GpsState.NotEnabled => throw new LocationNotEnabledException(AppResources.Location_FeatureNotEnable),
        GpsState.NotPermitted => throw new LocationNotPermittedException(AppResources.Location_Permission),
        _ => Task.CompletedTask,
    };

    public async Task<DeviceLocation?> GetLocation()
    {
        await EnsureLocationAccess();
        return new DeviceLocation(gps.Latitude, gps.Longitude, gps.AccuracyMeters, DateTime.UtcNow);
    }
}
