// Stands in for the device GPS (none on this machine): the position the settings Gps:Latitude,
// Gps:Longitude and Gps:AccuracyMeters give; Gps:State NotEnabled or NotPermitted reports location
// services switched off or access refused.
namespace Stubs.Devices;

public enum GpsState
{
    Enabled,
    NotEnabled,
    NotPermitted,
}

public class StandInGps
{
    public GpsState State { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public double? AccuracyMeters { get; set; }
}
