using NorneVex.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace NorneVex.Views;

/// <summary>
/// Page for assigning remote work requests.
/// </summary>
public sealed partial class AssignRemoteWorkPage : BasePage
{
    public AssignRemoteWorkPage()
    {
        // Builds the card, pickers and button declared in the XAML; call first.
        this.InitializeComponent();
    }
}
