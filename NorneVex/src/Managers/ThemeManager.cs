using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorneVex.Helpers;
using NorneVex.Interfaces;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Managers;

/// <summary>
/// Sets the layout direction of the window's content and the light or dark theme of the running
/// application.
/// </summary>
public class ThemeManager : BindableObjectBase
{
    // Singleton
    static readonly ThemeManager _instance = new();
    public static ThemeManager Instance => _instance;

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
    /// Lays the window's content out right to left.
    /// </summary>
    public void ChangeLayoutToRtl() => SetFlowDirection(FlowDirection.RightToLeft);

    public void ChangeLayoutToLtr() => SetFlowDirection(FlowDirection.LeftToRight);

    /// <summary>
    /// Lays the window's content out in the current language's direction (Arabic right to left)
    /// and in the chosen theme. Called whenever the language changes or the window shows new content.
    /// </summary>
    public void UpdateContent()
    {
        if (App.GetService<ILanguageService>().CurrentLanguage == AppLanguage.Arabic)
            ChangeLayoutToRtl();
        else
            ChangeLayoutToLtr();
        if (Content is not null)
            Content.RequestedTheme = _isDark ? ElementTheme.Dark : ElementTheme.Light;
    }

    private static FrameworkElement? Content => App.GetService<Window>().Content as FrameworkElement;

    private static void SetFlowDirection(FlowDirection direction)
    {
        if (Content is not null)
            Content.FlowDirection = direction;
    }

    /// <summary>
    /// Detaching and reattaching the page content forces its theme resources to be looked up again
    /// after the theme changes.
    /// </summary>
    private async void ReloadThemeAsync(bool isDark)
    {
        Page? tempPage = App.GetService<Window>().Content as Page;
        var content = tempPage?.Content;
        if (content is not null)
        {
            tempPage?.Content = null;
        }
        // The delays give the visual tree time to apply the removal and the theme change. The
        // application's theme is fixed once it runs, so the theme goes on the window's content.
        await Task.Delay(20);

        UpdateContent();

        await Task.Delay(100);
        if (content is not null)
        {
            tempPage?.Content = content;
        }
        // The menu's light-dismiss layer comes back over the pages when the theme changes on Uno;
        // closing the menu again, as toggling it twice does, takes it away.
        if (tempPage is Shell shell)
        {
            shell.ToggleMenu();
            shell.ToggleMenu();
        }
    }
}
