/*
 * Builds the punch records page: the constructor receives a PunchRecordsViewModel, exposes it
 * through the ViewModel property and adds it to the page's ViewModels collection, all before
 * InitializeComponent loads the XAML.
 */
using NorneVex.Controls;
using NorneVex.Services;
using NorneVex.ViewModels;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Windows.UI.Core;
using ListView = Microsoft.UI.Xaml.Controls.ListView;

namespace NorneVex.Views;

public sealed partial class PunchRecordsPage : BasePage
{
    private ILogger _logger;
    
    public PunchRecordsViewModel ViewModel { get; }

    public PunchRecordsPage(PunchRecordsViewModel viewModel)
    {
        _logger = null;
        ViewModel = viewModel;
        ViewModels.Add(ViewModel);
        InitializeComponent();
    }

    private void OnViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
    {
        
    }
}
