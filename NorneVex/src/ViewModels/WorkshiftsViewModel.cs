/*
 * Each load builds a new EmployeeWorkshiftCollection from the attendance service, the month, the
 * picked employee (if any) and the signed-in user's Id, and then refreshes it. A load runs from
 * OnLoadedCommand and again whenever the picked employee changes. Employee search refills
 * Employees by keyword.
 */
using System;
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared.Resx;
using System.Net.Http.Headers;
using NorneVex.Controls;
using NorneVex.Helpers;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// The team's work shifts in the selected month, or the picked employee's; a shift opens its details.
/// </summary>
public partial class WorkshiftsViewModel : ListBaseViewModel
{
    private readonly IAttendanceService _attendanceService;
    /// <summary>
    /// Starts at today, so the first load shows the current month.
    /// </summary>
    private DateTime _selectedMonth = DateTime.Today;

    private bool _employeeSelected;

    public bool EmployeeSelected { get => _employeeSelected; set => SetProperty(ref _employeeSelected, value); }

    /// <summary>
    /// Picking or clearing an employee updates EmployeeSelected and starts a reload without
    /// awaiting it.
    /// </summary>
    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]

    public EmployeeWrapper AssignedEmployeeWrapper { get => field; set => SetProperty(ref field, value, () => { EmployeeSelected = value != null; _ = LoadItems(); }); }

    public EmployeesCollection Employees { get; set;  }

    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    public IAsyncRelayCommand GoToDetailsCommand { get; }

    /// <summary>
    /// This setter neither notifies nor reloads, so a new month shows only at the next load.
    /// </summary>
    public DateTime SelectedMonth { get => _selectedMonth; set => _selectedMonth = value; }

    public EmployeeWorkshiftCollection Items { get => field; set => SetProperty(ref field, value); }

    public WorkshiftsViewModel(IEmployeeService service, IAttendanceService attendanceService, UserManager user)
    {
        _attendanceService = attendanceService;
        User = user;
        Employees = new(service);
        OnLoadedCommand = new AsyncRelayCommand(LoadItems);
        SearchEmployeeCommand = new AsyncRelayCommand<string>(SearchEmployeeAsync);
        GoToDetailsCommand = new AsyncRelayCommand(GoToDetailsAsync);
    }

    [Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
    public WorkshiftWrapper SelectedWorkshift { get; set; }

    private async Task SearchEmployeeAsync(string text)
    {
        // The keyword must be set before the refresh, because the refresh fetches the first page
        // with it.
        Employees.SearchString = text;
        await Employees.RefreshCommand.ExecuteAsync(null);
    }

    /// <summary>
    /// Sends whatever shift is selected, which may be null if none was chosen.
    /// </summary>
    private Task GoToDetailsAsync() => NavService.NavigateTo(PageUrls.MANAGER_WORKSHIFTS_DETAILS, SelectedWorkshift);

    /// <summary>
    /// The picked employee's shifts in the month, or the whole team's (the signed-in manager's).
    /// </summary>
    protected override Task LoadItems() => ProcessAndDoSafeAsync(async () =>
    {
        // The user's Id is needed for the team query, so a missing user is reloaded first.
        if (User.CurrentUser == null) await User.ReloadAsync();
        // A null employee Id asks for the whole team. Replacing Items raises a change, so the view
        // rebinds to the new collection.
        Items = new(_attendanceService, SelectedMonth, AssignedEmployeeWrapper?.EmployeeId, User.CurrentUser.Id);
        await Items.RefreshCommand.ExecuteAsync(null);
    });
}
