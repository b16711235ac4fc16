using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Excuse request: the plainest view of what its view model offers.
/// </summary>
public sealed partial class ExcusePage : BasePage
{
    public ExcuseViewModel ViewModel { get; }

    public ExcusePage(ExcuseViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
