using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// One of my violations: its type, action, deduction and notes.
/// </summary>
public sealed partial class ViolationDetailsPage : BasePage
{
    public ViolationDetailsViewModel ViewModel { get; }

    public ViolationDetailsPage(ViolationDetailsViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
