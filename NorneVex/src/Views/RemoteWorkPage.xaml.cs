using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Remote work request: the plainest view of what its view model offers.
/// </summary>
public sealed partial class RemoteWorkPage : BasePage
{
    public RemoteWorkViewModel ViewModel { get; }

    public RemoteWorkPage(RemoteWorkViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
