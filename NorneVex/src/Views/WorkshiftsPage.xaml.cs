/*
 * Holds the injected workshifts view model, registers it with the base page's ViewModels
 * collection, and turns an item click into a selection followed by the details command.
 */
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class WorkshiftsPage : global::NorneVex.Controls.BasePage
{
	public WorkshiftsViewModel ViewModel { get; }

	public WorkshiftsPage(WorkshiftsViewModel viewModel)
	{
		ViewModel = viewModel;
		this.InitializeComponent();
		ViewModels.Add(ViewModel);
	}

	/// <summary>
	/// A clicked shift opens its details.
	/// </summary>
	private void OnWorkshiftClick(object sender, Microsoft.UI.Xaml.Controls.ItemClickEventArgs e)
	{
		// The selection is set before the command runs, because the command is executed with a
		// null parameter.
		ViewModel.SelectedWorkshift = (Wrappers.WorkshiftWrapper)e.ClickedItem;
		ViewModel.GoToDetailsCommand.Execute(null);
	}
}
