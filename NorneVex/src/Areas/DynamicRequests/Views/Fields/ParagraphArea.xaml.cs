/*
 * Code-behind for a WinUI user control; the constructor only loads the markup-defined layout.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
	public sealed partial class ParagraphArea : UserControl
	{
		public ParagraphArea()
		{
			// Without this call, the control's markup is not loaded and it shows nothing.
			this.InitializeComponent();
		}
	}
}
