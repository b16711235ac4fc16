/*
 * Binds an injected ResignationViewModel to this page and registers it in the base page's
 * ViewModels collection.
 */
using NorneVex.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class ResignationPage : Controls.BasePage
{
    public ResignationViewModel ViewModel { get; }

    public ResignationPage(ResignationViewModel viewModel)
    {
        ViewModel = viewModel;
        // Assigned before InitializeComponent, so bindings created from the markup start with this
        // view model.
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
