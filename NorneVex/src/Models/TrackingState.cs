/*
 * Tracking settings: whether it runs, its interval in seconds, and its base URL.
 */
namespace NorneVex.Models;

public class TrackingState
{
    public bool IsEnabled { get; set; }

    public int IntervalSeconds { get; set; }

    public string BaseUrl { get; set;  }
}
