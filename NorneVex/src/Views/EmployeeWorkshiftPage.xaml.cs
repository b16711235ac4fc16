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
        set
        {
            // Another month's shifts are loaded as soon as it is picked.
            ViewModel.SelectedMonth = value?.DateTime ?? DateTime.Today;
            ViewModel.RefreshCommand.Execute(null);
        }
    }

    public EmployeeWorkshiftPage(EmployeeWorkshiftViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
