using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Views;

public sealed partial class SplashPage : BasePage
{
    public SplashViewModel ViewModel { get; }

    /// <summary>
    /// The loading animation is declared entirely in the XAML; once the page has faded in, the view
    /// model picks the next page.
    /// </summary>
    public SplashPage(SplashViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
