/*
 * Loads one employee's attendance for a single day and lets the user step that day backward or
 * forward. When the page loads, the navigation data supplies the employee and date, and that first
 * fetch is awaited. After that, each date set through the SelectedDate setter runs
 * OnSelectedDateChanged, which starts a new fetch without waiting for it. RefreshCommand fetches
 * the current day again, and each result is wrapped and published through Attendance.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using System.Windows.Input;

namespace NorneVex.ViewModels;

public class AttendanceDetailsViewModel : BaseViewModel
{
    private readonly IAttendanceService _service;

    private string _employeeId;
    public string EmployeeId
    {
        get => _employeeId;
        set => this.SetProperty(ref _employeeId, value);
    }

    private DateTimeOffset? _selectedDate;
    public DateTimeOffset? SelectedDate
    {
        get => _selectedDate;
        // Passing OnSelectedDateChanged here is what makes the previous and next commands reload
        // the data.
        set => this.SetProperty(ref _selectedDate, value, OnSelectedDateChanged);
    }

    public AttendanceWrapper Attendance
    {
        get => field;
        set => this.SetProperty(ref field, value);
    }

    private readonly IAsyncRelayCommand refreshCommand;
    public IAsyncRelayCommand RefreshCommand => refreshCommand;

    private readonly ICommand nextDateCommand;
    public ICommand NextDateCommand => nextDateCommand;

    private readonly ICommand prevDateCommand;
    public ICommand PrevDateCommand => prevDateCommand;

    public AttendanceDetailsViewModel(IAttendanceService service)
    {
        _service = service;

        // Reloads whatever employee and date are currently set.
        refreshCommand = new AsyncRelayCommand(async () => await LoadDataAsync());
        nextDateCommand = new RelayCommand(NextDate);
        prevDateCommand = new RelayCommand(PrevDate);
        // The day the page was opened with: its employee and date.
        OnLoadedCommand = new AsyncRelayCommand(async () =>
        {
            if (NavigationData is not EmployeeAttendanceModel day) return;
            EmployeeId = day.Employee.Id;
            // Set without the change handler, so this first load is the one awaited.
            _selectedDate = day.Date;
            OnPropertyChanged(nameof(SelectedDate));
            await LoadDataAsync();
        });
    }

    /// <summary>
    /// The selected day's attendance of the employee; a failure shows as ErrorMessage.
    /// </summary>
    private Task LoadDataAsync() => ProcessAndDoSafeAsync(async () =>
    {
        // The fetch is skipped until the page load has set both values, for example when the
        // navigation data was not an EmployeeAttendanceModel.
        if (EmployeeId is null || SelectedDate is null) return;
        // The Date property drops the time of day, so a value of 14:30 on the 5th asks for the
        // 5th.
        Attendance = new AttendanceWrapper(await _service.GetById(EmployeeId, SelectedDate.Value.Date));
    });

    private void PrevDate()
    {
        // With no date selected, the date stays null and the load's guard skips the fetch;
        // stepping back from the 1st of March gives the last day of February.
        SelectedDate = SelectedDate?.AddDays(-1);
    }

    private void NextDate()
    {
        SelectedDate = SelectedDate?.AddDays(1);
    }

    public void OnSelectedDateChanged()
    {
        // The task is discarded because this handler is synchronous, and LoadDataAsync reports its
        // own failures.
        _ = LoadDataAsync();
    }

}
