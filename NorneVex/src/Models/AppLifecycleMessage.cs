namespace NorneVex;

/// <summary>
/// Sent through the messenger when the app's lifecycle state changes.
/// </summary>
public record AppLifecycleMessage(AppLifecycleState CurrentState);

public enum AppLifecycleState
{
    Active,
}
