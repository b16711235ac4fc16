using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// The manager's menu: team attendance, work shifts and requests filed for an employee.
/// </summary>
public sealed partial class ManagerPage : BasePage
{
    public ManagerViewModel ViewModel { get; }

    public ManagerPage(ManagerViewModel viewModel)
    {
        ViewModel = viewModel;
        InitializeComponent();
    }
}
