/*
 * Shows the login screen around an injected LoginViewModel, which the constructor stores, then
 * builds the XAML, then adds to the base page's ViewModels list; OpenUrlCommand opens a string
 * URL.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Controls;
using NorneVex.ViewModels;
using System.Windows.Input;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Composition;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class LoginPage : BasePage
{
    public LoginViewModel ViewModel { get; }

    /// <summary>
    /// Opens the link given as the command parameter in the system browser.
    /// </summary>
    public ICommand OpenUrlCommand { get; } = new RelayCommand<string>(async url => await Windows.System.Launcher.LaunchUriAsync(new Uri(url!)));

    public LoginPage(LoginViewModel viewModel)
    {
        // Set before InitializeComponent so bindings to ViewModel find it non-null.
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
