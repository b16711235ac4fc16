using Microsoft.UI.Xaml;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Models;
using NorneVex.Resources;
using NorneVex.Services;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;

namespace NorneVex.Views;

public sealed partial class ManagerAttendanceRecordsPage : BasePage
{
    /// <summary>
    /// Created in the constructor before InitializeComponent so the x:Bind paths on ViewModel
    /// resolve against an existing instance when the generated bindings initialize.
    /// </summary>
    public ManagerAttendanceRecordsViewModel ViewModel { get; }

    public ManagerAttendanceRecordsPage()
    {
        ViewModel = new ManagerAttendanceRecordsViewModel();
        this.InitializeComponent();

        PageHeader.OnBackClick += (s, e) =>
        {
            App.SharedDataContext.BackNavigationArguments.NotifyChanged();
            App.CoreDataContext.GoBackCommand.TryExecute();
        };

        PageHeader.OnFilterClick += async (s, e) =>
        {
            var filter = new AttendanceRecordsFilterView
            {
                DataContext = ViewModel
            };

            var result = await filter.OpenAsync();
            // Null result is treated as dismissed, so only an explicit true reloads the list.
            if (result ?? false)
            {
                await ViewModel.RefreshAsync();
            }
        };

        this.Loaded += async (s, e) =>
        {
            // Loaded and Unloaded pair each Subscribe with an Unsubscribe and reset the area, so
            // repeated visits do not stack export subscriptions.
            AppSettings.CurrentArea = Area.Manager;
            ViewModel.ExportSubscriber.Subscribe();
            await ViewModel.OnLoadedAsync();
        };

        this.Unloaded += (s, e) =>
        {
            AppSettings.CurrentArea = Area.None;
            ViewModel.ExportSubscriber.Unsubscribe();
        };
    }
}
