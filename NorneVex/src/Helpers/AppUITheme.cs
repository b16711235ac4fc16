/*
 * Hands out brushes by fixed names: some read a named application resource on every get, the rest
 * are solid colours created once and shared.
 */
using Microsoft.UI;

namespace NorneVex.Helper;

/// <summary>
/// The brushes the payslip breakdown page names: the page's own backgrounds and the app's colours.
/// </summary>
public static class AppUITheme
{
    /// <summary>
    /// The hard cast throws InvalidCastException if the resource is not a Brush.
    /// </summary>
    private static Brush Resource(string key) => (Brush)Application.Current.Resources[key];

    public static Brush MainPageTbBgThemeBrush => Resource("ApplicationPageBackgroundThemeBrush");
    /// <summary>
    /// Resolves to the same resource as MainPageTbBgThemeBrush.
    /// </summary>
    public static Brush PageMainBgThemeBrush => Resource("ApplicationPageBackgroundThemeBrush");
    public static Brush CardBgThemeBrush => Resource("BackgroundBrush");
    public static Brush Card2BorderThemeBrush { get; } = new SolidColorBrush(Colors.LightGray);
    public static Brush Transparent { get; } = new SolidColorBrush(Colors.Transparent);
    public static Brush AccentThemeBrush { get; } = new SolidColorBrush(Colors.SeaGreen);
    public static Brush RedThemeBrush => Resource("ErrorBrush");
    public static Brush SecondaryThemeBrush => Resource("OnBackgroundBrush");
    /// <summary>
    /// Transparent like the Transparent brush, but a separate instance.
    /// </summary>
    public static Brush OverlayBg_LightThemeBrush { get; } = new SolidColorBrush(Colors.Transparent);
}
