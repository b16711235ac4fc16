using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// One of my requests: its fields, comments and the action open to me.
/// </summary>
public sealed partial class RequestDetailsPage : BasePage
{
    public RequestDetailsViewModel ViewModel { get; }

    public RequestDetailsPage(RequestDetailsViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
