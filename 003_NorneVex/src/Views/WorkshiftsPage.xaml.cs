using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class WorkshiftsPage : global::NorneVex.Controls.BasePage
{
	/// <summary>
	/// The list's x:Bind reads Workshifts through this property on the page.
	/// </summary>
	public WorkshiftsViewModel ViewModel { get; }

	public WorkshiftsPage()
	{
		this.InitializeComponent();
	}
}
