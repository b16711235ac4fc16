using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorneVex.Controls;
using Microsoft.Extensions.DependencyInjection;
using NorneVex.Extensions;
using NorneVex.Services.Navigations;

namespace NorneVex;

/// <summary>
/// Registered as a singleton, so one instance holds the shell, the navigation view and the route
/// stack for the app's lifetime.
/// </summary>
public class NavigationService : INavigationService
{
    private readonly Shell _shell;
    private readonly LornetiaNavigationView _controller;
    private readonly IServiceProvider _services;
    private RouteBuilder _routeBuilder;
    private List<PageRoute> _stack;
    private string _currentRoute;
    public string CurrentRoute => _currentRoute;
    /// <summary>
    /// The shell must already exist when the service is first resolved, because the navigation view
    /// is taken from it here once and never refreshed.
    /// </summary>
    public NavigationService(IServiceProvider services)
    {
        _services = services;
        _shell = ShellExtension.GetShell(true);
        _controller = _shell.GetNavigationView();

        // RouteBuilder must be registered in the container, or construction throws.
        _routeBuilder = services.GetRequiredService<RouteBuilder>();
        _stack = new List<PageRoute>();
    }
   
    /// <summary>
    /// Closes the current modal without a result.
    /// </summary>
    public void CloseModal()
    {
        CloseModal(null);
    }
    public async Task AlertResult(bool isModal)
    {
        await _controller.AlertResult(isModal);
    }
    public async Task GoBackAsync(object data = null, List<Task> viewModelTasks = null, List<PageRoute> pages = null)
    {
        // Only the last entry of pages is used; with pages null or empty nothing happens.
        if (pages != null && (pages.Count > 1 || (pages.Count == 1)))
        {
            // This calls back into NavigateToAsync without pages, which reaches GoBackAsync with
            // pages null and so returns without recursing further.
            await NavigateToAsync(pages.Last().Route);
        }
    }
    /// <summary>
    /// Route, data and viewModelTasks are not used here; the call ends in GoBackAsync with pages
    /// null.
    /// </summary>
    public async Task NavigateToAsync(string route, object data = null, List<Task> viewModelTasks = null)
    {
        await GoBackAsync(data, viewModelTasks);
    }
    
    public async Task AlertMessageBoxAsync(string title, string body, AlertType type)
    {
        await _controller.AlertMessageBox(title, body, type);
    }
    public async Task AlertInfoMessageBoxAsync(string title, AlertType type)
    {
        await _controller.AlertInfoMessageBoxAsync(title, type);
    }
    public async Task AlertInfoMessageBoxAsync(string title, string body, AlertType type)
    {
        await _controller.AlertInfoMessageBoxAsync(title, body, type);
    }
    /// <summary>
    /// Returns what the confirm modal completes with; the modal is shown with isModal false.
    /// </summary>
    public async Task<bool> AlertConfirmMessageBox(string title, string body)
    {
        ConfirmModal modal = new ConfirmModal(title, body);
        // The modal is shown before awaiting ModalClosed, so the result task is awaited only once
        // the dialog is on screen.
        await NavigateToModal(modal, false);
        return await modal.ModalClosed;
    }
    /// <summary>
    /// Shows a pick-list and returns whatever the picker closes with.
    /// </summary>
    public async Task<object> NavigateToAsync<T>(IList<T> items, object selectedItem = null)
    {
        var modal = new PickerView(items, selectedItem);
        await NavigateToModal(modal);
        var selected = await modal.ModalClosed;
        // ModalClosed yields a task-like value whose Task is read with Result; this blocks if that
        // inner task has not finished.
        return selected.Task.Result;
    }
    public async Task NavigateToModal(Control modal, bool isModal = true)
    {
        await _controller.NavigateToModal(modal, isModal);
    }

    /// <summary>
    /// Closing is queued on the navigation view rather than done at once; data is handed to whoever
    /// awaits the modal.
    /// </summary>
    public void CloseModal(object data)
    {
        _controller.QueueModalClose(data);
    }
}
