using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
    /// <summary>
    /// FixationSalaryPage.xaml에 대한 상호 작용 논리
    /// </summary>
    public sealed partial class FixationSalaryPage : BasePage
    {
        public FixationSalaryViewModel ViewModel { get; }

        public FixationSalaryPage()
        {
            // Builds the XAML layout: a scrolling text area form above the submit button row.
            InitializeComponent();
        }
    }
}
