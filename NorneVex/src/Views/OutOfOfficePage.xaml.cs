/*
 * Page code-behind that receives its view model through the constructor and uses it as the binding
 * source.
 */
using NorneVex.Controls;
using NorneVex.Models;
using NorneVex.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Services;
using Microsoft.UI.Xaml.Media;
using Newtonsoft.Json;

namespace NorneVex.Views;

public sealed partial class OutOfOfficePage : BasePage
{
    public OutOfOfficeViewModel ViewModel { get; }

    public OutOfOfficePage(OutOfOfficeViewModel viewModel)
    {
        ViewModel = viewModel;
        // Assigned before InitializeComponent so bindings built from the markup resolve against
        // this view model.
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
