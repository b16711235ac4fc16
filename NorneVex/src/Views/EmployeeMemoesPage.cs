/*
 * Binds an injected view model as the page's data context, keeps the page instance cached across
 * navigation, and registers the view model with the base page.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Navigation;

namespace NorneVex.Views
{
	public sealed partial class EmployeeMemoesPage : BasePage
	{
		public EmployeeMemoesViewModel ViewModel { get; }

		public EmployeeMemoesPage(EmployeeMemoesViewModel viewModel)
		{
			ViewModel = viewModel;
			this.InitializeComponent();
			NavigationCacheMode = NavigationCacheMode.Enabled;
			DataContext = ViewModel;
			// Unlike EmployeePage, this page also adds its view model to the collection inherited
			// from BasePage.
			ViewModels.Add(ViewModel);
		}
	}
}
