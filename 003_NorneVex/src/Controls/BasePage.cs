using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Uno.Toolkit.UI;
using Windows.UI;

namespace NorneVex.Controls;

public partial class BasePage : Page
{
}
