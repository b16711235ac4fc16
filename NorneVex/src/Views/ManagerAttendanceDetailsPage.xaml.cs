/*
 * Page that receives its view model through the constructor, exposes it as ViewModel, and adds it
 * to the inherited ViewModels collection.
 */
namespace NorneVex.Views
{
    public sealed partial class ManagerAttendanceDetailsPage : global::NorneVex.Controls.BasePage
    {
        public NorneVex.ViewModels.ManagerAttendanceDetailsViewModel ViewModel { get; }

        public ManagerAttendanceDetailsPage(NorneVex.ViewModels.ManagerAttendanceDetailsViewModel viewModel)
        {
            ViewModel = viewModel;
            this.InitializeComponent();
            // The instance added here is the same one exposed by the ViewModel property.
            ViewModels.Add(ViewModel);
        }
    }
}
