/*
 * Binds an injected view model as the page's data context and keeps the page instance cached
 * across navigation.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Navigation;

namespace NorneVex.Views
{
	public sealed partial class EmployeePage : BasePage
	{
		public EmployeeViewModel ViewModel { get; }

		public EmployeePage(EmployeeViewModel viewModel)
		{
			ViewModel = viewModel;
			this.InitializeComponent();
			// With caching enabled, the frame reuses this page instance on later navigations, so
			// view model state is kept.
			NavigationCacheMode = NavigationCacheMode.Enabled;
			DataContext = ViewModel;
		}
	}
}
