using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Areas.DynamicRequests.Views.Fields
{
	public sealed partial class Time : UserControl
	{
		/// <summary>
		/// The clock icon and the bound Label are supplied in Time.xaml as the FillLabel of the
		/// picker group.
		/// </summary>
		public Time()
		{
			InitializeComponent();
		}
	}
}
