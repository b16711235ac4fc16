using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
    /// <summary>
    /// GrievancePage.xaml에 대한 상호 작용 논리
    /// </summary>
    public sealed partial class GrievancePage : BasePage
    {
        public GrievanceViewModel ViewModel { get; }

        public GrievancePage()
        {
            // Builds the XAML layout: picker, subject box and text area scroll above the submit
            // button.
            InitializeComponent();
        }
    }
}
