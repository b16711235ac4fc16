/*
 * Defines a WinUI user control whose constructor loads its XAML-declared layout through
 * InitializeComponent.
 */
namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
    public sealed partial class Date : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        public Date()
        {
            this.InitializeComponent();
        }
    }
}
