/*
 * WinUI user control code-behind; construction just builds the visual tree declared in XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields;

public sealed partial class SelectDepartment : UserControl
{
    public SelectDepartment()
    {
        this.InitializeComponent();
    }
}
