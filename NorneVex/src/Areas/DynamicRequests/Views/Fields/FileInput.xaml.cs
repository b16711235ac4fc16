/*
 * Defines a WinUI user control whose whole setup is the InitializeComponent call in its
 * constructor.
 */
namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
    public sealed partial class FileInput : global::Microsoft.UI.Xaml.Controls.UserControl
    {
        public FileInput()
        {
            this.InitializeComponent();
        }
    }
}
