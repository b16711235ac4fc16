using global::NorneVex.Controls;
using global::NorneVex.ViewModels;

namespace NorneVex.Views
{
	public sealed partial class EmployeeViolationsPage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// The page's x:Bind paths ViewModel.Items and ViewModel.IsLoading read through this
		/// property.
		/// </summary>
		public NorneVex.ViewModels.EmployeeViolationsViewModel ViewModel
		{
			get;
		}

		public EmployeeViolationsPage(EmployeeViolationsViewModel viewModel)
		{
			ViewModel = viewModel;
			// Builds the XAML tree and wires its x:Bind bindings.
			InitializeComponent();
			ViewModels.Add(ViewModel);
		}
	}
}
