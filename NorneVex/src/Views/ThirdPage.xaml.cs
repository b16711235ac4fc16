/*
 * Page code-behind whose constructor loads the XAML-defined layout before anything else runs.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;

public sealed partial class ThirdPage : Page {
    public ThirdPage() {
        InitializeComponent();
    }

    private async void Button_Click(object sender, RoutedEventArgs e) {
    }
}
