using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
	public sealed partial class AssignOutOfOfficePage : BasePage
	{
		public AssignOutOfOfficeViewModel ViewModel
		{
			get;
		}

		public AssignOutOfOfficePage()
		{
			// Builds the XAML tree; must run before any element is used.
			InitializeComponent();
		}
	}
}
