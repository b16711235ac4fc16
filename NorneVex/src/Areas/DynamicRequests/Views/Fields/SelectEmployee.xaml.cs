/*
 * Code-behind for a WinUI user control whose content comes entirely from its XAML markup.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields;

public sealed partial class SelectEmployee : UserControl
{
    public SelectEmployee()
    {
        this.InitializeComponent();
    }
}
