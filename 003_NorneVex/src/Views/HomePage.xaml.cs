using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class HomePage : BasePage
{
    public HomeViewModel ViewModel { get; }

    public HomePage()
    {
        // Assigned before InitializeComponent so layout bindings never see a null view model.
        ViewModel = new HomeViewModel();
        this.InitializeComponent();
        Title = "Home";
    }
}
