/*
 * Hosts the missing-punch view model, setting it as DataContext before InitializeComponent so XAML
 * bindings find it, then adding it to the inherited ViewModels list.
 */
using NorneVex.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
namespace NorneVex.Views;

public sealed partial class MissingPunchPage : Controls.BasePage 
{

    public NorneVex.ViewModels.MissingPunchViewModel ViewModel { get; }

    public MissingPunchPage(NorneVex.ViewModels.MissingPunchViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
