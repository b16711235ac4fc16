using NorneVex.Areas.DynamicRequests.ViewModels;
using NorneVex.Controls;

namespace NorneVex.Areas.DynamicRequests.Views;

public sealed partial class DynamicRequestPage : BasePage
{
	public DynamicRequestViewModel ViewModel { get; }

	public DynamicRequestPage(DynamicRequestViewModel viewModel)
	{
		ViewModel = viewModel;
		// Builds the XAML tree, including the field template selector, before any element is used.
		this.InitializeComponent();
		// The form loads once the page has shown.
		ViewModels.Add(ViewModel);
	}
}
