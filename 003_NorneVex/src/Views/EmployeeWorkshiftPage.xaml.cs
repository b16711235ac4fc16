using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// My work shifts: the plainest view of the month's shifts the view model loads.
/// </summary>
public sealed partial class EmployeeWorkshiftPage : BasePage
{
    public EmployeeWorkshiftViewModel ViewModel { get; }

    public DateTimeOffset? Month
    {
        get => ViewModel.SelectedMonth;
        set => ViewModel.SelectedMonth = value?.DateTime ?? DateTime.Today;
    }

    public EmployeeWorkshiftPage(EmployeeWorkshiftViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
