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

		/// <summary>
		/// The form's fields raise no change, so the submit guard is asked again at each click; an
		/// incomplete form sends nothing.
		/// </summary>
		private async void OnSubmit(object sender, RoutedEventArgs e)
		{
			ViewModel.SubmitCommand.NotifyCanExecuteChanged();
			if (ViewModel.SubmitCommand.CanExecute(null))
				await ViewModel.SubmitCommand.ExecuteAsync(null);
		}
	}
}
