// Stands in for MAUI Essentials' Preferences (Microsoft.Maui.Storage), which Uno does not serve:
// small values by key, kept in a JSON file in the user's local application data folder.
using System.Text.Json;

namespace Microsoft.Maui.Storage;

public class Preferences
{
    private static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NorneVex", "preferences.json");
    private static readonly object Sync = new();

    public static Preferences Default { get; } = new();

    public T Get<T>(string key, T defaultValue)
    {
        lock (Sync)
            return Read().TryGetValue(key, out var value) ? value.Deserialize<T>() : defaultValue;
    }

    public void Set<T>(string key, T value)
    {
        lock (Sync)
        {
            var values = Read();
            values[key] = JsonSerializer.SerializeToElement(value);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }

    private static Dictionary<string, JsonElement> Read() =>
        File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? new() : new();
}
