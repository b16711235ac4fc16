/*
 * Code-behind for a WinUI user control; the constructor only loads the markup-defined layout.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
	public sealed partial class OptionRadio : UserControl
	{
		public OptionRadio()
		{
			// Without this call, the control's markup is not loaded and it shows nothing.
			this.InitializeComponent();
		}
	}
}
