using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Purchase request: the plainest view of what its view model offers.
/// </summary>
public sealed partial class PurchasePage : BasePage
{
    public PurchaseViewModel ViewModel { get; }

    public PurchasePage(PurchaseViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
