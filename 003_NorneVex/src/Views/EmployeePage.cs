using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Navigation;

namespace NorneVex.Views
{
	public sealed partial class EmployeePage : BasePage
	{
		public EmployeeViewModel ViewModel { get; }

		public EmployeePage()
		{
			this.InitializeComponent();
			// Cached instance keeps this view model across back navigation.
			NavigationCacheMode = NavigationCacheMode.Enabled;
			ViewModel = new EmployeeViewModel();
			// Each button's {Binding} parameter passes this view model.
			DataContext = ViewModel;
		}
	}
}
