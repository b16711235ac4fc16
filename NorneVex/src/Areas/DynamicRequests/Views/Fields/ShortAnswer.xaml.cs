/*
 * WinUI user control code-behind whose constructor only loads the paired XAML layout.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields;

public sealed partial class ShortAnswer : UserControl
{
    public ShortAnswer()
    {
        this.InitializeComponent();
    }
}
