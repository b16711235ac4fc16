using NorneVex.Controls;
using NorneVex.ViewModels;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;

public sealed partial class AssignGrievancePage : BasePage
{
	public AssignGrievanceViewModel ViewModel { get; }

	/// <summary>
	/// InitializeComponent must run first; it builds the XAML-declared controls this page uses.
	/// </summary>
	public AssignGrievancePage()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// The page shows the view model the app creates for it.
	/// </summary>
	public AssignGrievancePage(AssignGrievanceViewModel viewModel) : this()
	{
		ViewModel = viewModel;
		DataContext = viewModel;
		ViewModels.Add(viewModel);
	}
}
