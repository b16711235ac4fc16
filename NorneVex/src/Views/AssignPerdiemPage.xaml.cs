/*
 * Creates an AssignPerdiemViewModel and exposes it through ViewModel, loads the page markup, then
 * adds that same instance to the ViewModels collection.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
    public sealed partial class AssignPerdiemPage : BasePage
    {
        public AssignPerdiemViewModel ViewModel { get; }

        public AssignPerdiemPage()
        {
            ViewModel = new AssignPerdiemViewModel();
            this.InitializeComponent();
            ViewModels.Add(ViewModel);
        }
    }
}
