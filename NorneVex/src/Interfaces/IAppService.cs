using System.Runtime.CompilerServices;

namespace NorneVex.Interfaces;

public interface IAppService
{
    string Version
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    string Build
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Combines Version and Build into one display string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    string GetFullVersion();

    /// <summary>
    /// Switches between English and Arabic.
    /// </summary>
    Task SwitchLanguage();

    Task<string> GetCurrentCultureName();

    /// <summary>
    /// The font for text in the current language.
    /// </summary>
    Task<Microsoft.UI.Xaml.Media.FontFamily> GetFontFamilyAsync(string? text);
}
