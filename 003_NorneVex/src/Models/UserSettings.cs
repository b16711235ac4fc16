using NorneVex.Helpers;

namespace NorneVex.Models;

public class UserSettings
{
    /// <summary>
    /// Holds the chosen app language and dark-mode flag together.
    /// </summary>
    public AppLanguage PreferLanguage { get; set; }

    public bool IsDarkMode { get; set; }

    public bool ReadErrorLog { get; set; }
}
