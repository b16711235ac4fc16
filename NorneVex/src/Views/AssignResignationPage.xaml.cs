using NorneVex.ViewModels;
namespace NorneVex.Views
{
    public sealed partial class AssignResignationPage : global::NorneVex.Controls.BasePage
    {
        public global::NorneVex.ViewModels.AssignResignationViewModel ViewModel { get; }

		public AssignResignationPage()
		{
			// Builds the XAML tree; named elements like btnAssignResignation are null before this.
			InitializeComponent();
		}

		/// <summary>
		/// The page shows the view model the app creates for it; the named button submits the form.
		/// </summary>
		public AssignResignationPage(AssignResignationViewModel viewModel) : this()
		{
			ViewModel = viewModel;
			DataContext = viewModel;
			ViewModels.Add(viewModel);
			btnAssignResignation.Content = Lornetia.MobileApp.Shared.Resx.AppResources.Submit;
			btnAssignResignation.Command = viewModel.SubmitCommand;
		}
    }
}
