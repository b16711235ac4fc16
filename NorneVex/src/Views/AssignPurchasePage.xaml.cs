using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// A purchase filed for an employee the manager picks: the plainest view of AssignPurchaseViewModel.
/// </summary>
public sealed partial class AssignPurchasePage : BasePage
{
    public AssignPurchaseViewModel ViewModel { get; }

    public AssignPurchasePage(AssignPurchaseViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
