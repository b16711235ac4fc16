// Stands in for Uno.Toolkit's TabBar and TabBarItem (Uno.Toolkit.WinUI is not on the package source): the
// members TabPage uses. The bar lists its items side by side, without selection or indicator.
namespace Uno.Toolkit.UI;

public class TabBar : Microsoft.UI.Xaml.Controls.ItemsControl
{
    public TabBar()
    {
        ItemsPanel = (Microsoft.UI.Xaml.Controls.ItemsPanelTemplate)Microsoft.UI.Xaml.Markup.XamlReader.Load(
            "<ItemsPanelTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'><StackPanel Orientation='Horizontal' /></ItemsPanelTemplate>");
    }
}

public class TabBarItem : Microsoft.UI.Xaml.Controls.ContentControl
{
    public Microsoft.UI.Xaml.Controls.IconElement Icon { get; set; }
}
