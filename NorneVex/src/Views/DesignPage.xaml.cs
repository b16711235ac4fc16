/*
 * Code-behind for a page that only loads its XAML-defined content.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;

public sealed partial class DesignPage : Page {
    public DesignPage() {
        InitializeComponent();
    }
}
