using NorneVex.ViewModels;

namespace NorneVex.Views
{
    public sealed partial class AttendanceDetailsPage : global::NorneVex.Controls.BasePage
    {
        /// <summary>
        /// Source for the x:Bind and ElementName=OuterBasePage bindings in the XAML.
        /// </summary>
        public AttendanceDetailsViewModel ViewModel { get; }

        public AttendanceDetailsPage()
        {
            // Builds the XAML tree; named elements like Loader1 stay null until this runs.
            this.InitializeComponent();
        }
    }
}
