using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// One notification: its title, text, time, kind and whether it was read.
/// </summary>
public sealed partial class NotificationDetailsPage : BasePage
{
    public NotificationDetailsViewModel ViewModel { get; }

    public NotificationDetailsPage(NotificationDetailsViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
