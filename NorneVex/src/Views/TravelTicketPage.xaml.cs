using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// Travel ticket request: the plainest view of what its view model offers.
/// </summary>
public sealed partial class TravelTicketPage : BasePage
{
    public TravelTicketViewModel ViewModel { get; }

    public TravelTicketPage(TravelTicketViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
