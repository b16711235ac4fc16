/*
 * Extends a NavigationView item with bindable data for its template: an image source, a flow
 * direction, text, a badge, a route and a text font, each stored as a dependency property. Only
 * Badge reacts to changes, turning its string into the base item's InfoBadge; the others just hold
 * values for bindings to read.
 */
using System.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Controls;

/// <summary>
/// A Custom NavigationViewItem
/// </summary>
public sealed class LornetiaNavigationMenuItem : NavigationViewItem
{
    // ----------------------------------
    //  Events
    // ----------------------------------
    public event PropertyChangedEventHandler PropertyChanged;

    // ----------------------------------
    //  ImageSource
    // ----------------------------------
    public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(LornetiaNavigationMenuItem), new PropertyMetadata(null));
    /// <summary>
    /// Stored only; setting it runs no code in this class, as with Flow, Text, Route and TextFont.
    /// </summary>
    public string ImageSource { get => (string)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

    // ----------------------------------
    //  Flow
    // ----------------------------------
    public static readonly DependencyProperty FlowProperty = DependencyProperty.Register("Flow", typeof(ElementFlowDirection), typeof(LornetiaNavigationMenuItem), new PropertyMetadata(default(ElementFlowDirection)));
    /// <summary>
    /// Defaults to the enum's zero value.
    /// </summary>
    public ElementFlowDirection Flow { get => (ElementFlowDirection)GetValue(FlowProperty); set => SetValue(FlowProperty, value); }

    // ----------------------------------
    //  Text
    // ----------------------------------
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(LornetiaNavigationMenuItem), new PropertyMetadata(null));
    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

    // ----------------------------------
    //  Badge
    // ----------------------------------
    public static readonly DependencyProperty BadgeProperty = DependencyProperty.Register("Badge", typeof(string), typeof(LornetiaNavigationMenuItem), new PropertyMetadata(null, OnBadgePropertyChanged));
    /// <summary>
    /// Kept as text and converted to a number by OnBadgePropertyChanged on every change.
    /// </summary>
    public string Badge { get => (string)GetValue(BadgeProperty); set => SetValue(BadgeProperty, value); }

    // ----------------------------------
    //  Route
    // ----------------------------------
    public static readonly DependencyProperty RouteProperty = DependencyProperty.Register("Route", typeof(string), typeof(LornetiaNavigationMenuItem), new PropertyMetadata(null));
    public string Route { get => (string)GetValue(RouteProperty); set => SetValue(RouteProperty, value); }

    // ----------------------------------
    //  TextFont
    // ----------------------------------
    public static readonly DependencyProperty TextFontProperty = DependencyProperty.Register("TextFont", typeof(FontFamily), typeof(LornetiaNavigationMenuItem), new PropertyMetadata(null));
    public FontFamily TextFont { get => (FontFamily)GetValue(TextFontProperty); set => SetValue(TextFontProperty, value); }

    /// <summary>
    /// Initialises a new instance of a new <see cref="LornetiaNavigationMenuItem"/>
    /// </summary>
    public LornetiaNavigationMenuItem() : base()
    {

    }

    /// <summary>
    /// Rebuilds the badge each time: a fresh InfoBadge replaces any earlier one rather than
    /// updating its Value.
    /// </summary>
    private static void OnBadgePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (LornetiaNavigationMenuItem)d;
        var newValue = (string)e.NewValue;

        // Null or empty removes the badge. Other text goes through int.Parse, so "3" shows 3,
        // while "3+" throws FormatException and "9999999999" throws OverflowException during the
        // Badge assignment.
        if (!string.IsNullOrEmpty(newValue))
            control.InfoBadge = new InfoBadge()
            {
                Value = int.Parse(newValue)
            };
        else
            control.InfoBadge = null;
    }
}
