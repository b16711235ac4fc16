using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// A loan filed for an employee the manager picks: the plainest view of AssignLoanViewModel.
/// </summary>
public sealed partial class AssignLoanPage : BasePage
{
    public AssignLoanViewModel ViewModel { get; }

    public AssignLoanPage(AssignLoanViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
