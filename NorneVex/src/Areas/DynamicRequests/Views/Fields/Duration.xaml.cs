/*
 * Defines a WinUI user control that only loads its XAML layout when constructed.
 */
namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
    public sealed partial class Duration : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        public Duration()
        {
            this.InitializeComponent();
        }
    }
}
