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
    }
}
