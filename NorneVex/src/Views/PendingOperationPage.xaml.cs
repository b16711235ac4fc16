/*
 * Hosts a page whose view model is supplied by the caller and then kept unchanged through a
 * get-only property.
 */
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Views;

public sealed partial class PendingOperationPage : Controls.BasePage
{
    public PendingOperationViewModel ViewModel { get; }

    public PendingOperationPage(PendingOperationViewModel viewModel)
    {
        ViewModel = viewModel;
        InitializeComponent();
    }
}
