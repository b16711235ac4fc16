using NorneVex.Controls;
using NorneVex.ViewModels;
using NorneVex.Wrappers;

namespace NorneVex.Views;

/// <summary>
/// The request types a manager can file for an employee: the plainest view of AssignRequestViewModel.
/// </summary>
public sealed partial class AssignRequestPage : BasePage
{
    public AssignRequestViewModel ViewModel { get; }

    public AssignRequestPage(AssignRequestViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }

    /// <summary>
    /// A tile opens its service's form.
    /// </summary>
    private void OnServiceClick(object sender, RoutedEventArgs e)
    {
        ViewModel.GoToServiceCommand.Execute(((EssServiceItemWrapper)((FrameworkElement)sender).DataContext).Model);
    }
}
