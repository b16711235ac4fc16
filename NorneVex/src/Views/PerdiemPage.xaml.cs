using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Per diem request: the plainest view of what its view model offers.
/// </summary>
public sealed partial class PerdiemPage : BasePage
{
    public PerdiemViewModel ViewModel { get; }

    public PerdiemPage(PerdiemViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
