using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core.Models.Managers;
using Lornetia.MobileApp.Shared.AppLang;
using NorneVex.Helpers;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Managers;

/// <summary>
/// Swaps the RTL style dictionary and the light or dark theme on the running application's
/// resources.
/// </summary>
public class ThemeManager : BindableObjectBase
{
    const string RTL_SOURCE = "ms-appx:///Styles/RtlStyle.xaml";

    // Singleton
    static readonly ThemeManager _instance = new();
    public static ThemeManager Instance => _instance;

    /// <summary>
    /// Created lazily because Application.Current resources are not ready when the static instance
    /// is built; matches by source prefix so a dictionary whose source has a query or suffix still
    /// matches.
    /// </summary>
    private Lazy<IList<ResourceDictionary>> _resource = new(() =>
            Application.Current.Resources.MergedDictionaries
                                          .Where((ResourceDictionary? md) => md.Source switch
                                          {
                                              null => false,
                                              var src => src.OriginalString.StartsWith("ms-appx:///Styles/RtlStyle.xaml")
                                          })
                                          .ToList()
        );

    private bool _isDark = false;
    /// <summary>
    /// Set-only; assigning the current value does nothing, and a change reloads the theme.
    /// </summary>
    public bool IsDark
    {
        set
        {
            if (_isDark != value)
            {
                _isDark = value;
                ReloadThemeAsync(_isDark);
            }
        }
    }

    /// <summary>
    /// These casts throw if a key is missing or holds another type.
    /// </summary>
    public FontFamily ArabicFont => (FontFamily)Application.Current.Resources["CairoRegular"];
    public FontFamily EnglishFont => (FontFamily)Application.Current.Resources["NunitoRegular"];

    public Style PrimaryButtonStyle => (Style)Application.Current.Resources["PrimaryButtonStyle"];
    public Style DangerButtonStyle => (Style)Application.Current.Resources["DangerButtonStyle"];

    public SolidColorBrush PrimaryColor => (SolidColorBrush)Application.Current.Resources["Primary"];
    public SolidColorBrush OnPrimaryColor => (SolidColorBrush)Application.Current.Resources["OnPrimary"];
    public SolidColorBrush SuccessColor => (SolidColorBrush)Application.Current.Resources["Success"];
    public SolidColorBrush DangerColor => (SolidColorBrush)Application.Current.Resources["Error"];
    public Brush WarningColor => (Brush)Application.Current.Resources["Warning"];

    public Brush SuccessUnifiedColor => (Brush)Application.Current.Resources["SuccessUnifiedState"];
    public Brush WarningUnifiedColor => (Brush)Application.Current.Resources["WarningUnifiedState"];
    public Brush DangerUnifiedColor => (Brush)Application.Current.Resources["ErrorUnifiedState"];
    public Brush InfoUnifiedColor => (Brush)Application.Current.Resources["InfoUnifiedState"];

    public Brush OutlineVariantColor => (Brush)Application.Current.Resources["OutlineVariantColor"];
    public Brush OutlineColor => (Brush)Application.Current.Resources["OutlineColor"];

    /// <summary>
    /// Does nothing unless the current language has a dictionary source in the settings.
    /// </summary>
    public void ChangeLayoutToRtl()
    {
        var langRes = SettingsManager.Instance.CurrentInfo.Dictionaries.FirstOrDefault(x => x.Lang == AppLangManager.Instance.CurrentLang)?.Source;
        if (!string.IsNullOrEmpty(langRes))
        {
            var merged = Application.Current.Resources.MergedDictionaries;
            var res = _resource.Value.FirstOrDefault();
            var dic = new ResourceDictionary
            {
                Source = new Uri(langRes)
            };
            // Replaces the tracked dictionary in place so its position in the merge order, and so
            // its precedence, is kept; otherwise it is appended and takes precedence over earlier
            // dictionaries.
            if (res is not null)
            {
                if (merged.Contains(res))
                {
                    var index = merged.IndexOf(res);
                    merged[index] = dic;
                    // The cache is refreshed by exact source equality, unlike the prefix match
                    // used at first, so a language dictionary with a different source is not
                    // tracked after this.
                    _resource = new(
                        Application.Current.Resources
                                                     .MergedDictionaries
                                                     .Where((md) => md.Source == new Uri(RTL_SOURCE))
                                                     .ToList()
                    );
                    return;
                }
                else
                {
                    merged.Add(dic);
                    _resource = new(
                        Application.Current.Resources
                                                     .MergedDictionaries
                                                     .Where((md) => md.Source == new Uri(RTL_SOURCE))
                                                     .ToList()
                    );
                    return;
                }
            }
            else
            {
                merged.Add(dic);
                _resource = new(
                    Application.Current.Resources
                                                 .MergedDictionaries
                                                 .Where((md) => md.Source == new Uri(RTL_SOURCE))
                                                 .ToList()
                );
                return;
            }
        }
    }

    /// <summary>
    /// Only removes the tracked dictionary; no LTR dictionary is added.
    /// </summary>
    public void ChangeLayoutToLtr()
    {
        var langRes = new
        {
            Lang = Lornetia.MobileApp.Core.Enums.Lang.En,
            Dictionaries = new List<DictionaryModel>()
            {
                new()
                {
                    Lang = Lornetia.MobileApp.Core.Enums.Lang.En
                }
            }
        };
        if (!string.IsNullOrEmpty(langRes.Dictionaries.FirstOrDefault()?.Source))
        {
            var merged = Application.Current.Resources.MergedDictionaries;
            var res = _resource.Value.FirstOrDefault();
            if (res is not null)
            {
                merged.Remove(res);
                _resource = new(
                    Application.Current.Resources
                                     .MergedDictionaries
                                     .Where((md) => md.Source == new Uri(RTL_SOURCE))
                                     .ToList()
                );
            }
        }
    }

    /// <summary>
    /// Detaching and reattaching the page content forces its theme resources to be looked up again
    /// after the theme changes.
    /// </summary>
    private async void ReloadThemeAsync(bool isDark)
    {
        Page? tempPage = MainWindow.Instance.RootFrame.Content as Page;
        var content = tempPage?.Content;
        if (content is not null)
        {
            tempPage?.Content = null;
        }
        // The delays give the visual tree time to apply the removal and the theme change; the
        // theme is only written when it differs from the requested one.
        await Task.Delay(20);

        if (Application.Current.RequestedTheme == ApplicationTheme.Dark && !isDark)
            Application.Current.RequestedTheme = ApplicationTheme.Light;
        else if (Application.Current.RequestedTheme == ApplicationTheme.Light && isDark)
            Application.Current.RequestedTheme = ApplicationTheme.Dark;
        
        await Task.Delay(100);
        if (content is not null)
        {
            tempPage?.Content = content;
        }
    }
}
