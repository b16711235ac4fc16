namespace NorneVex;

/// <summary>
/// Localized text for controls, from the shared resources (see App.Localize).
/// </summary>
public static class Locator
{
    public static string GetLocalizedString(string key) => App.Localize(key);
}
