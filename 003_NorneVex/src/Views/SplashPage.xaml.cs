using NorneVex.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Views;

public sealed partial class SplashPage : BasePage
{
    /// <summary>
    /// The loading animation is declared entirely in the XAML.
    /// </summary>
    public SplashPage()
    {
        this.InitializeComponent();
    }
}
