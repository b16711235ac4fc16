namespace NorneVex.Helpers.Utilities;

/// <summary>
/// Dates picked in the app are in the device's time zone.
/// </summary>
public static class DateTimeHelper
{
    /// <summary>
    /// The picked date as a time of the device's zone, so ToUniversalTime moves it to UTC.
    /// </summary>
    public static DateTime ToTimeZoneDate(DateTime date) => DateTime.SpecifyKind(date, DateTimeKind.Local);
}
