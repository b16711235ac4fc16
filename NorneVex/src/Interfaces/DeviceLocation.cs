namespace NorneVex.Interfaces;

/// <summary>
/// One position fix of the device; AccuracyMeters is null when the device gives none.
/// </summary>
public record DeviceLocation(double Latitude, double Longitude, double? AccuracyMeters, DateTime TimestampUtc);
