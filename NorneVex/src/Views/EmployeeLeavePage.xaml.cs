/*
 * Shows employee leave through an injected view model, set as DataContext before the markup loads
 * so bindings resolve against it, then added to ViewModels.
 */
namespace NorneVex.Views
{
	public sealed partial class EmployeeLeavePage : global::NorneVex.Controls.BasePage
	{
		public global::NorneVex.ViewModels.EmployeeLeaveViewModel ViewModel => DataContext as global::NorneVex.ViewModels.EmployeeLeaveViewModel;

		public EmployeeLeavePage(global::NorneVex.ViewModels.EmployeeLeaveViewModel viewModel)
		{
			DataContext = viewModel;
			this.InitializeComponent();
			ViewModels.Add(viewModel);
		}
	}
}
