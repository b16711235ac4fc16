using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using NorneVex.Helpers;

namespace NorneVex.ViewModels;

/// <summary>
/// Lets a manager search employees and shows this month's attendance of the team, or of the
/// employee picked.
/// </summary>
public class ManagerAttendanceRecordsViewModel : ListBaseViewModel
{
	private readonly IAttendanceService _attendanceService;
	private bool _employeeSelected;


	public bool EmployeeSelected { get => _employeeSelected; set => SetProperty(ref _employeeSelected, value); }

	[Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
	public EmployeeWrapper AssignedEmployeeWrapper { get => field; set => SetProperty(ref field, value, () => { EmployeeSelected = value != null; _ = LoadItems(); }); }


	public EmployeesCollection Employees { get => field; set => SetProperty(ref field, value); }

	public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

	public EmployeeAttendanceCollection Items
	{
		get;
		private set => SetProperty(ref field, value);
	}

	public ManagerAttendanceRecordsViewModel(IEmployeeService service, IAttendanceService attendanceService, UserManager user)
	{
		_attendanceService = attendanceService;
		User = user;
		Employees = new(service);

		SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchClickAsync);
		// The team's attendance loads once the page has loaded.
		OnLoadedCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(LoadItems);
	}

	private async Task OnSearchClickAsync(string text)
	{
		await ProcessAndDoSafeAsync(async () =>
		{
			Employees.SearchString = text;
			await Employees.RefreshCommand.ExecuteAsync(null);
		});
	}

	/// <summary>
	/// The picked employee's days, or the whole team's (the signed-in manager's); a day opens its details.
	/// </summary>
	protected override Task LoadItems() => ProcessAndDoSafeAsync(async () =>
	{
		if (User.CurrentUser == null) await User.ReloadAsync();
		Items = new(_attendanceService, new RelayCommand<AttendanceWrapper>(item => NavService.NavigateTo(PageUrls.MANAGER_ATTENDANCE_Details, item.Model)),
			AssignedEmployeeWrapper?.EmployeeId, User.CurrentUser.Id);
		await Items.RefreshCommand.ExecuteAsync(null);
	});

}
