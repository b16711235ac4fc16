/*
 * Hosts the loan view model: the constructor keeps it, makes it the binding context, loads the
 * XAML, then adds it to the inherited ViewModels list.
 */
using NorneVex.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Windows.Storage.Pickers;
using Windows.Storage.Streams;

namespace NorneVex.Views;

public sealed partial class LoanPage : Controls.BasePage
{
    public NorneVex.ViewModels.LoanViewModel ViewModel { get; }

    public LoanPage(NorneVex.ViewModels.LoanViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
