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

    /// <summary>
    /// The form's fields raise no change, so the submit guard is asked again at each click; an incomplete form sends nothing.
    /// </summary>
    private async void OnSubmit(object sender, RoutedEventArgs e)
    {
        ViewModel.SubmitCommand.NotifyCanExecuteChanged();
        if (ViewModel.SubmitCommand.CanExecute(null))
            await ViewModel.SubmitCommand.ExecuteAsync(null);
    }
}
