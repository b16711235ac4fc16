using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Areas.Login;
using NorneVex.Controls;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Hosting;
using Microsoft.UI.Composition;
using Windows.UI;

namespace NorneVex.Views;

public sealed partial class LoginPage : BasePage
{

    public LoginPage()
    {
        // Builds the tree from LoginPage.xaml and sets up its x:Bind bindings.
        this.InitializeComponent();
    }
}
