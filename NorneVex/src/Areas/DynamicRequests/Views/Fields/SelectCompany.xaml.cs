/*
 * Code-behind for a WinUI user control whose constructor only loads its XAML-defined layout.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields;

public sealed partial class SelectCompany : UserControl
{
    public SelectCompany()
    {
        this.InitializeComponent();
    }
}
