/*
 * Keeps the tracking on/off state as JSON in a file in the app's local folder, so it outlives the
 * app.
 */
using NorneVex.Models;
using Windows.Storage;

namespace NorneVex.Services;

public static class TrackingStateStore
{
    private const string FILENAME = "trackingState.json";
    private static readonly object _lock = new();
    private static string FilePath => Path.Combine(ApplicationData.Current.LocalFolder.Path, FILENAME);

    public static void Save(TrackingState state)
    {
        // The lock stops a save and a load in this process from using the file at the same time.
        lock (_lock)
        {
            try
            {
                var json = System.Text.Json.JsonSerializer.Serialize(state);
                // Write errors are ignored, so a save never throws back into the tracking service.
                File.WriteAllText(FilePath, json);
            }
            catch { }
        }
    }

    /// <summary>
    /// The saved state, or null when none was saved or it cannot be read.
    /// </summary>
    public static TrackingState? Load()
    {
        lock (_lock)
        {
            try
            {
                return System.Text.Json.JsonSerializer.Deserialize<TrackingState>(File.ReadAllText(FilePath));
            }
            catch { return null; }
        }
    }
}
