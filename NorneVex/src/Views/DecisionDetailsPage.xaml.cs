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

	/// <summary>
	/// An action picked (approve or reject) becomes the active trigger and opens the note modal, whose
	/// note is the view model's and whose submit takes the action.
	/// </summary>
	private async void OnTriggerClick(object sender, RoutedEventArgs e)
	{
		ViewModel.ActiveTrigger = (Lornetia.MobileApp.Shared.Models.WorkflowTriggerModel)((FrameworkElement)sender).DataContext;
		var modal = new WorkflowTriggerModal(ViewModel.SubmitCommand, ViewModel, nameof(ViewModel.IsSubmitting), nameof(ViewModel.Note));
		modal.SetBinding(WorkflowTriggerModal.NoteProperty, new Binding { Source = ViewModel, Path = new PropertyPath(nameof(ViewModel.Note)), Mode = BindingMode.TwoWay });
		modal.SetBinding(WorkflowTriggerModal.IsBusyProperty, new Binding { Source = ViewModel, Path = new PropertyPath(nameof(ViewModel.IsSubmitting)) });
		await ViewModel.NavigationService.ShowModal(modal);
	}
}
