/*
 * Home page: stores the injected view model, loads its XAML, adds the view model to the inherited
 * ViewModels collection and titles itself "Home".
 */
using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class HomePage : BasePage
{
    public HomeViewModel ViewModel { get; }

    public HomePage(HomeViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
        Title = "Home";
    }
}
