/*
 * Exposes the injected SalaryLetterViewModel as both ViewModel and DataContext, then adds it to
 * the base page's ViewModels collection once the view is built.
 */
using NorneVex.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class SalaryLetterPage : Controls.BasePage
{
    public SalaryLetterViewModel ViewModel { get; }

    public SalaryLetterPage(SalaryLetterViewModel viewModel)
    {
        ViewModel = viewModel;
        // Set ahead of InitializeComponent, so markup bindings resolve against this view model
        // from the start.
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
