namespace NorneVex.Interfaces;

/// <summary>
/// The app's language and its changes.
/// </summary>
public interface ILanguageService
{
    event EventHandler<AppLanguage> LanguageChanged;

    AppLanguage CurrentLanguage { get; }
}
