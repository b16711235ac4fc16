using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;
using System.Runtime.InteropServices;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers;

namespace NorneVex.ViewModels;

/// <summary>
/// Shows one employee's attendance for a selected day and steps the day forward or back.
/// </summary>
public class ManagerAttendanceDetailsViewModel : BaseViewModel
{
	private readonly IAttendanceService _service;
	private string _employeeId;
	private DateTimeOffset? _selectedDate;

	public string EmployeeId { get => _employeeId; set => SetProperty(ref _employeeId, value); }

	public DateTimeOffset? SelectedDate { get => _selectedDate; set => SetProperty(ref _selectedDate, value, OnSelectedDateChanged); }

	public AttendanceWrapper Attendance
	{
		get => field;
		set => SetProperty(ref field, value);
	}


	public IAsyncRelayCommand RefreshCommand { get; }
	public ICommand NextDateCommand { get; }
	public ICommand PrevDateCommand { get; }

	public ManagerAttendanceDetailsViewModel(IAttendanceService service)
	{
		this._service = service;

		RefreshCommand = new AsyncRelayCommand(OnRefreshClickAsync);
		NextDateCommand = new RelayCommand(NextDate);
		PrevDateCommand = new RelayCommand(PrevDate);
		// The team member's day the list opened.
		OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(async () =>
		{
			if (NavigationData is not EmployeeAttendanceModel day) return;
			EmployeeId = day.Employee.Id;
			// The field is set so the date change starts no second load.
			_selectedDate = day.Date;
			OnPropertyChanged(nameof(SelectedDate));
			await RefreshCommand.ExecuteAsync(null);
		});
	}
	private void PrevDate()
	{
		// Without a selected date there is nothing to step from, so the commands do nothing.
		if (_selectedDate == null) return;

		// Moves back one calendar day, e.g. 10 March to 9 March, keeping the time and offset.
		SelectedDate = _selectedDate.Value.AddDays(-1);
	}

	private void NextDate()
	{
		if (_selectedDate == null) return;

		SelectedDate = _selectedDate.Value.AddDays(1);
	}
	public void OnSelectedDateChanged()
	{

		// Skips the change while a refresh is still running, so only one request is in flight; that
		// refresh loads the new date once it ends.
		if (RefreshCommand.IsRunning)
			return;

		_ = RefreshCommand.ExecuteAsync(null);
	}


	private async Task OnRefreshClickAsync()
	{
		// With no date selected, the current moment is used.
		var date = _selectedDate;
		await ProcessAndDoSafeAsync(async () => Attendance = new(await _service.GetById(_employeeId, (_selectedDate ?? DateTimeOffset.Now).Date)));
		// A date picked while this load ran is loaded next.
		if (date != _selectedDate) await OnRefreshClickAsync();
	}
}
