/*
 * Keeps the view model passed in through the constructor in a read-only property, and has it load
 * its data each time the page raises its Loaded event.
 */
using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.UI.Xaml;
using NorneVex.Helpers;
using NorneVex.Models;
using NorneVex.Services;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;

namespace NorneVex.Views;

public sealed partial class ManagerAttendanceRecordsPage : BasePage
{
    public ManagerAttendanceRecordsViewModel ViewModel { get; }

    public ManagerAttendanceRecordsPage(ManagerAttendanceRecordsViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();

        // Loading waits for Loaded, so the view model starts only once the page is in the visual
        // tree.
        this.Loaded += async (s, e) =>
        {
            await ViewModel.OnLoadedAsync();
        };
    }
}
