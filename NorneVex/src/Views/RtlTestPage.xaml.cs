/*
 * Switches the page's root grid between left-to-right and right-to-left layout at runtime, using
 * two click handlers.
 */
using System.Diagnostics.CodeAnalysis;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;

namespace NorneVex.Views;
/// <summary>
/// RTL Layout Test Page - Tests FlowDirection with various controls.
/// </summary>
public sealed partial class RtlTestPage : Page
{
    public RtlTestPage()
    {
        // Builds the XAML tree and assigns RootGrid, which the click handlers use.
        InitializeComponent();
    }

    // Event handlers
    private void OnLeftToRightClicked(object sender, RoutedEventArgs e)
    {
        // FlowDirection set on RootGrid is inherited by descendants unless they set their own
        // value.
        RootGrid.FlowDirection = FlowDirection.LeftToRight;
    }

    private void OnRightToLeftClicked(object sender, RoutedEventArgs e)
    {
        RootGrid.FlowDirection = FlowDirection.RightToLeft;
    }
}
