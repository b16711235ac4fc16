/*
 * Binds its markup to the view model passed to the constructor and adds that model to the base
 * page's collection.
 */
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

        public GrievancePage(GrievanceViewModel viewModel)
        {
            ViewModel = viewModel;
            // Set ahead of InitializeComponent so the bindings find their source.
            DataContext = viewModel;
            InitializeComponent();
            ViewModels.Add(viewModel);
        }
    }
}
