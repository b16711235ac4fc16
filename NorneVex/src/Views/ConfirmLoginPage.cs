namespace NorneVex.Views
{
	public sealed partial class ConfirmLoginPage : global::NorneVex.Controls.BasePage
	{
		public global::NorneVex.ViewModels.ConfirmLoginViewModel ViewModel { get; }

		public ConfirmLoginPage(global::NorneVex.ViewModels.ConfirmLoginViewModel viewModel)
		{
			// Assigned before InitializeComponent, so ViewModel is already set while the page
			// initializes.
			ViewModel = viewModel;
			this.InitializeComponent();
			// Registers this page's view model in the ViewModels collection.
			ViewModels.Add(ViewModel);
		}
	}
}
