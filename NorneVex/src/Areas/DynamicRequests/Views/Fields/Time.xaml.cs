using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
	public sealed partial class Time : UserControl
	{
		/// <summary>
		/// The picker group in Time.xaml shows the bound Label above the time picker.
		/// </summary>
		public Time()
		{
			InitializeComponent();
		}
	}
}
