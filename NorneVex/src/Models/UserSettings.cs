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

    public NotificationTypeEnum NotificationType { get; set; }

    /// <summary>
    /// The sound a Custom notification plays; null when none was chosen.
    /// </summary>
    public string? NotificationCustomSound { get; set; }
}
