/*
 * Overtime page code-behind: the injected view model becomes both the public ViewModel property
 * and the DataContext for its markup.
 */
using Microsoft.UI.Xaml.Media;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Controls;
using NorneVex.Models;
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class OvertimePage : BasePage
{
    public OvertimeViewModel ViewModel { get; }

    public OvertimePage(OvertimeViewModel viewModel)
    {
        ViewModel = viewModel;
        DataContext = viewModel;
        InitializeComponent();
        // Added to the base page's ViewModels collection only after the markup has loaded.
        ViewModels.Add(viewModel);
    }
}
