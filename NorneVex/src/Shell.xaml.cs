/*
 * Hosts the app shell page, with its navigation control and its modal and sheet dialogs. A menu
 * click turns the clicked item's Tag type into a route and passes it to the navigation service. A
 * language change resizes the navigation pane. ShowModal stores a new completion source, which is
 * cancelled when the modal reports it has closed.
 */
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Interfaces;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using Uno.Foundation.Extensibility;
using Uno.UI.Xaml;
using Windows.Foundation;
using Windows.UI.ViewManagement;

namespace NorneVex;

public sealed partial class Shell : Page
{
    public Shell()
    {
        // ViewModel casts this DataContext back to ShellViewModel, so assigning a different type
        // here makes ViewModel throw.
        DataContext = App.GetService<ShellViewModel>();
        this.InitializeComponent();
    }

    public LornetiaNavigationView Controller => _navigationControl;
    public ShellViewModel ViewModel => (ShellViewModel)DataContext;

    public void ToggleMenu()
    {
        _navigationControl.IsHidden = !_navigationControl.IsHidden;
    }

    private TaskCompletionSource<bool> _modalTcs;
    private bool _isModalOpen = false;

    public void CloseModal()
    {
        _modalDialog.CloseDialog();
    }

    public void CloseSheet()
    {
        _sheetDialog.CloseDialog();
    }

    private void OnModalClosed(object sender, EventArgs e)
    {
        _isModalOpen = false;
        _modalTcs?.TrySetCanceled();
    }

    private async void OnMenuItemClicked(NavigationView sender, NavigationViewItemInvokedEventArgs args)
    {
        if (sender is not LornetiaNavigationView lornetiaView) return;

        // When the mobile toggle is on, the pane is hidden before navigation continues.
        if (lornetiaView.IsMobileToggled)
        {
            lornetiaView.Hide();
        }

        var clickedItem = (NavigationViewItem)args.InvokedItemContainer;
        if (clickedItem is null) return;

        // The item's Tag must hold a Type, because any other Tag value reaches GetRoute as null.
        var viewRoute = NavigationRoute.GetRoute(clickedItem!.Tag as Type);

        await App.GetService<INavigationService>().NavigateTo(viewRoute);
    }

    private void OnLanguageChanged(object sender, AppLanguage e)
    {
        if (sender is ILanguageService languageService)
        {
            switch (languageService.CurrentLanguage)
            {
                // Arabic gets a narrower pane (250) and a lower compact threshold (180) than every
                // other language (300 and 220).
                case AppLanguage.Arabic:
                    _navigationControl.OpenPaneLength = 250;
                    _navigationControl.CompactModeThresholdWidth = 180;
                    break;
                default:
                    _navigationControl.OpenPaneLength = 300;
                    _navigationControl.CompactModeThresholdWidth = 220;
                    break;
            }
        }
    }

    public async Task<TaskCompletionSource<bool>> ShowModal(UIElement control)
    {
        _modalDialog.ShowDialog(control);
        // OnModalClosed cancels the stored source, so a caller awaiting its Task sees cancellation
        // once the dialog closes.
        return _modalTcs = new();
    }

    public async Task ShowSheet(UIElement control)
    {
        _sheetDialog.ShowDialog(control);
    }
}
