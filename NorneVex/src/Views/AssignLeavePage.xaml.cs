using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// A leave filed for an employee the manager picks: the plainest view of AssignLeaveViewModel.
/// </summary>
public sealed partial class AssignLeavePage : BasePage
{
    public AssignLeaveViewModel ViewModel { get; }

    public AssignLeavePage(AssignLeaveViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
