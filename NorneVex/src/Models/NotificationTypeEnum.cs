namespace NorneVex.Models;

/// <summary>
/// The sound a push notification plays: the bundled one (InApp, Remote) or the user's own (Custom).
/// </summary>
public enum NotificationTypeEnum
{
    InApp,
    Remote,
    Custom,
}
