/*
 * Page code-behind whose constructor loads its XAML-defined layout, adding nothing beyond
 * BasePage.
 */
using NorneVex.Controls;

namespace NorneVex.Views
{
    public sealed partial class ControlsPage : BasePage
    {
        public ControlsPage()
        {
            this.InitializeComponent();
        }
    }
}
