/*
 * Page that binds its XAML to the view model passed to the constructor and registers that model
 * with the base page.
 */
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

        public FixationSalaryPage(FixationSalaryViewModel viewModel)
        {
            ViewModel = viewModel;
            // Assigned before InitializeComponent so the XAML bindings resolve against it as the
            // markup loads.
            DataContext = viewModel;
            InitializeComponent();
            ViewModels.Add(viewModel);
        }
    }
}
