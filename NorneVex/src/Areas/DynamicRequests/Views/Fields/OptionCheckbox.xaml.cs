/*
 * Defines a WinUI user control whose constructor loads its XAML markup, adding no further
 * behavior.
 */
namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
    public sealed partial class OptionCheckbox : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        public OptionCheckbox()
        {
            this.InitializeComponent();
        }
    }
}
