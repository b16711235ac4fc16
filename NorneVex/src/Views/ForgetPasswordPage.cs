/*
 * Builds a page around a view model that is passed into its constructor and exposed to the page.
 */
namespace NorneVex.Views
{
	public sealed partial class ForgetPasswordPage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// Get-only, so the constructor sets it once and it is never replaced afterwards.
		/// </summary>
		public global::NorneVex.ViewModels.ForgetPasswordViewModel ViewModel { get; }

		public ForgetPasswordPage(global::NorneVex.ViewModels.ForgetPasswordViewModel viewModel)
		{
			ViewModel = viewModel;
			this.InitializeComponent();
		}
	}
}
