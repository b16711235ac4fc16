/*
 * Page code-behind that takes its view model from the constructor, exposes it, and registers it
 * with the base page.
 */
using NorneVex.ViewModels;

namespace NorneVex.Views
{
    public sealed partial class AttendanceDetailsPage : global::NorneVex.Controls.BasePage
    {
        public AttendanceDetailsViewModel ViewModel { get; }

        public AttendanceDetailsPage(AttendanceDetailsViewModel viewModel)
        {
            // Set before InitializeComponent, so ViewModel is already non-null while the XAML tree
            // is built.
            ViewModel = viewModel;
            // Builds the XAML tree.
            this.InitializeComponent();
            ViewModels.Add(ViewModel);
        }
    }
}
