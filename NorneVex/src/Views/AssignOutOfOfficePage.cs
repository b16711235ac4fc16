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

		/// <summary>
		/// The page shows the view model the app creates for it.
		/// </summary>
		public AssignOutOfOfficePage(AssignOutOfOfficeViewModel viewModel) : this()
		{
			ViewModel = viewModel;
			DataContext = viewModel;
			ViewModels.Add(viewModel);
		}

		public AssignOutOfOfficePage()
		{
			// Builds the XAML tree; must run before any element is used.
			InitializeComponent();
		}

		private async void OnSubmit(object sender, RoutedEventArgs e) => await SubmitIfAllowedAsync(ViewModel.SubmitCommand);
	}
}
