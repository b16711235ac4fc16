#pragma warning disable CS0108
#nullable disable

using NorneVex.ViewModels;
using NorneVex.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;

public sealed partial class DecisionDetailsPage : BasePage
{
	/// <summary>
	/// The view model is given once with the page and never replaced, so bindings to it stay
	/// valid.
	/// </summary>
	public DecisionDetailsViewModel ViewModel { get; }

	public DecisionDetailsPage(DecisionDetailsViewModel viewModel)
	{
		ViewModel = viewModel;
		// Builds the XAML tree, which must exist before any bound element is used.
		this.InitializeComponent();
		ViewModels.Add(ViewModel);
	}
}
