using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// A missing punch filed for an employee the manager picks: the plainest view of AssignMissingPunchViewModel.
/// </summary>
public sealed partial class AssignMissingPunchPage : BasePage
{
    public AssignMissingPunchViewModel ViewModel { get; }

    public AssignMissingPunchPage(AssignMissingPunchViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }

    private async void OnSubmit(object sender, RoutedEventArgs e) => await SubmitIfAllowedAsync(ViewModel.SubmitCommand);
}
