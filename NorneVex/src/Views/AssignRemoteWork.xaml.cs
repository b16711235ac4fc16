using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Navigation;

namespace NorneVex.Views;

/// <summary>
/// Page for assigning remote work requests.
/// </summary>
public sealed partial class AssignRemoteWorkPage : BasePage
{
    public AssignRemoteWorkViewModel ViewModel { get; }

    /// <summary>
    /// The page shows the view model the app creates for it.
    /// </summary>
    public AssignRemoteWorkPage(AssignRemoteWorkViewModel viewModel) : this()
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        ViewModels.Add(viewModel);
    }

    public AssignRemoteWorkPage()
    {
        // Builds the card, pickers and button declared in the XAML; call first.
        this.InitializeComponent();
    }
}
