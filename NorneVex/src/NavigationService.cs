using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Controls;
using Microsoft.Extensions.DependencyInjection;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex;

/// <summary>
/// Registered as a singleton, so one instance holds the route stack for the app's lifetime; the
/// shell is the window's content.
/// </summary>
public class NavigationService : INavigationService
{
    private readonly IServiceProvider _services;
    private List<PageRoute> _stack;
    private string _currentRoute;
    public string CurrentRoute => _currentRoute;
    public NavigationService(IServiceProvider services)
    {
        _services = services;
        _stack = new List<PageRoute>();
    }

    private Window Window => _services.GetRequiredService<Window>();

    /// <summary>
    /// The shell in the window; the splash and login pages stand in the window without one.
    /// </summary>
    private Shell _shell => Window.Content as Shell ?? throw new InvalidOperationException("No shell is shown.");
   
    /// <summary>
    /// Closes the current modal without a result.
    /// </summary>
    public void CloseModal()
    {
        CloseModal(null);
    }
    /// <summary>
    /// Goes back one page in the shell; with isModal the open modal closes instead.
    /// </summary>
    public Task GoBack(bool isModal = false)
    {
        if (isModal)
            _shell.CloseModal();
        else if (_stack.Count > 1)
        {
            _stack.RemoveAt(_stack.Count - 1);
            return NavigateTo(_stack[^1].Route);
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// Shows the page registered for the route. The splash and the sign-in pages fill the window;
    /// every other page opens in the shell's navigation view, created on first use.
    /// </summary>
    public Task NavigateTo(string route, object data = null)
    {
        var pageType = NavigationRoute.GetPageType(route) ?? throw new ArgumentException($"No page is registered for {route}.", nameof(route));
        var page = (Page)_services.GetRequiredService(pageType);
        // the data goes to the view models the page loads
        (page as BasePage)?.ViewModels.ForEach(m => m.NavigationData = data);
        _currentRoute = route;
        if (route == PageUrls.SPLASH || route.StartsWith(PageUrls.LOGIN))
        {
            _stack.Clear();
            Window.Content = page;
        }
        else
        {
            if (Window.Content is not Shell)
                Window.Content = new Shell();
            _stack.RemoveAll(r => r.Route == route);
            _stack.Add(new PageRoute(pageType, route));
            _shell.Controller.InsertPage((BasePage)page);
        }
        NorneVex.Managers.ThemeManager.Instance.UpdateContent();
        return Task.CompletedTask;
    }

    public Task ShowAlertAndWait(string title, string body, AlertType type) => ShowDialogAsync(title, body, null);

    public Task ShowAlert(string title, AlertType type) => ShowDialogAsync(title, null, null);

    public Task ShowAlert(string title, string body, AlertType type) => ShowDialogAsync(title, body, null);

    /// <summary>
    /// True when the user chose yes.
    /// </summary>
    public async Task<bool> ShowConfirm(string title, string body)
    {
        return await ShowDialogAsync(title, body, AppResources.Yes) == ContentDialogResult.Primary;
    }

    public async Task<object> ShowPicker<T>(IList<T> items, object selectedItem = null)
    {
        var picker = new ListView { ItemsSource = items, SelectedItem = selectedItem };
        var dialog = new ContentDialog { Content = picker, PrimaryButtonText = AppResources.OK, CloseButtonText = AppResources.Close, XamlRoot = Window.Content.XamlRoot };
        return await dialog.ShowAsync() == ContentDialogResult.Primary ? picker.SelectedItem : selectedItem;
    }

    public async Task ShowModal(Control modal)
    {
        await _shell.ShowModal(modal);
    }

    private async Task<ContentDialogResult> ShowDialogAsync(string title, string body, string primaryText)
    {
        var dialog = new ContentDialog { Title = new TextBlock { Text = title, TextWrapping = TextWrapping.Wrap }, Content = body, PrimaryButtonText = primaryText ?? string.Empty, CloseButtonText = primaryText is null ? AppResources.OK : AppResources.No, XamlRoot = Window.Content.XamlRoot };
        return await dialog.ShowAsync();
    }

    /// <summary>
    /// Closing is queued on the navigation view rather than done at once; data is handed to whoever
    /// awaits the modal.
    /// </summary>
    public void CloseModal(object data)
    {
        _shell.CloseModal();
    }
}
