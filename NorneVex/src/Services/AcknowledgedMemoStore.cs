using System.Text.Json;

namespace NorneVex.Services;

/// <summary>
/// Persists the IDs of memos that the user has acknowledged so they can be
/// confirmed to the server later.
/// </summary>
public static partial class AcknowledgedMemoStore
{
    private const string FILENAME = "acknowledgedMemos.json";
    /// <summary>
    /// With 200 stored IDs, adding a new one drops the oldest so the list stays at 200.
    /// </summary>
    private const int MAX_ENTRIES = 200; // safety cap

    private static readonly object _lock = new();

    public static void Add(string id)
    {
        // Load and save run under one lock so concurrent Add and Remove calls cannot overwrite
        // each other's changes.
        lock (_lock)
        {
            var ids = Load();
            // Duplicate IDs are ignored and the file is not rewritten.
            if (!ids.Contains(id))
            {
                ids.Add(id);
                // Keep the cache from growing indefinitely
                if (ids.Count > MAX_ENTRIES)
                    ids = ids.Skip(ids.Count - MAX_ENTRIES).ToList();
                SaveUnlocked(ids);
            }
        }
    }

    public static void Remove(IEnumerable<string> confirmedIds)
    {
        lock (_lock)
        {
            // A hash set keeps the filter linear when many IDs are confirmed at once.
            var confirmed = confirmedIds.ToHashSet();
            var ids = Load().Where(id => !confirmed.Contains(id)).ToList();
            SaveUnlocked(ids);
        }
    }

    /// <summary>
    /// The stored IDs, oldest first; none when the file is missing or unreadable.
    /// </summary>
    public static List<string> Load()
    {
        try
        {
            return JsonSerializer.Deserialize<List<string>>(File.ReadAllText(FilePath)) ?? [];
        }
        catch
        {
            return [];
        }
    }

    private static string FilePath => Windows.Storage.ApplicationData.Current.LocalCacheFolder.Path + "/" + FILENAME;

    /// <summary>
    /// Caller must hold the lock; this method does not take it.
    /// </summary>
    private static void SaveUnlocked(List<string> ids)
    {
        try
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(ids));
        }
        catch
        {
            // Best-effort — losing the cache just means missing one mark-read confirmation
        }
    }
}
