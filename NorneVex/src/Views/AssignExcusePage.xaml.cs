using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using NorneVex.Controls;

namespace NorneVex.Views;
public sealed partial class AssignExcusePage : BasePage
{
    /// <summary>
    /// Code-behind only builds the XAML tree; form state and submission live outside this class.
    /// </summary>
    public AssignExcusePage()
    {
        // Must run first so named XAML elements exist before anything touches them.
        this.InitializeComponent();
    }

    /// <summary>
    /// The page shows the view model the app creates for it.
    /// </summary>
    public AssignExcusePage(NorneVex.ViewModels.AssignExcuseViewModel viewModel) : this()
    {
        DataContext = viewModel;
        ViewModels.Add(viewModel);
    }
}
