namespace NorneVex.Views
{
    public sealed partial class FaceRecognitionAttendancePage : global::NorneVex.Controls.BasePage
    {
        public global::NorneVex.ViewModels.FaceRecognitionAttendanceViewModel ViewModel
        {
            get;
        }

        public FaceRecognitionAttendancePage(global::NorneVex.ViewModels.FaceRecognitionAttendanceViewModel viewModel)
        {
            ViewModel = viewModel;
            InitializeComponent();
        }
    }
}
