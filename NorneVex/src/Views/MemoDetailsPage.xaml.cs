using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

/// <summary>
/// One memo: its title and text, and the acknowledgement that marks it read.
/// </summary>
public sealed partial class MemoDetailsPage : BasePage
{
    public MemoDetailsViewModel ViewModel { get; }

    public MemoDetailsPage(MemoDetailsViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
