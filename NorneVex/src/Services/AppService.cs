using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using NorneVex.Interfaces;

namespace NorneVex.Services;

public class AppService : IAppService, ILanguageService
{
    /// <summary>
    /// Reads the file version attribute of the executing assembly; null when that attribute is
    /// absent.
    /// </summary>
    public string? Version =>
        Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;

    /// <summary>
    /// Informational version may carry suffixes beyond the file version; null when the attribute is
    /// absent.
    /// </summary>
    public string? Build =>
        Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;

    public string GetFullVersion() => $"{Version} ({Build})";

    private static App App => (App)Application.Current;

    public event EventHandler<AppLanguage>? LanguageChanged;

    public AppLanguage CurrentLanguage => App.Language;

    public Task SwitchLanguage()
    {
        App.Language = App.Language == AppLanguage.English ? AppLanguage.Arabic : AppLanguage.English;
        LanguageChanged?.Invoke(this, App.Language);
        return Task.CompletedTask;
    }

    /// <summary>
    /// The language's own name, as AppLanguage's Display attribute gives it.
    /// </summary>
    public Task<string> GetCurrentCultureName()
        => Task.FromResult(typeof(AppLanguage).GetField(App.Language.ToString())!.GetCustomAttribute<DisplayAttribute>()!.Name!);

    // The app ships no fonts of its own yet, so both languages use the system font.
    public Task<FontFamily> GetFontFamilyAsync(string? text) => Task.FromResult(FontFamily.XamlAutoFontFamily);
}
