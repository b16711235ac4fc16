/*
 * Shows a leave view model as this page's data context and registers it with the base page's view
 * model list.
 */
using Microsoft.UI.Xaml;
using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;

public sealed partial class LeavePage : BasePage
{
    public LeavePage(LeaveViewModel viewModel)
    {
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }

    /// <summary>
    /// Null if the DataContext was later replaced by something other than a LeaveViewModel.
    /// </summary>
    public LeaveViewModel? ViewModel => base.DataContext as LeaveViewModel;
}
