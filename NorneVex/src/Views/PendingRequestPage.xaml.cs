/*
 * Shows a pending request: the constructor stores the given view model, builds the page, then adds
 * the view model to the inherited ViewModels collection.
 */
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class PendingRequestPage : Controls.BasePage
{
    public PendingRequestViewModel ViewModel { get; }

    public PendingRequestPage(PendingRequestViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
