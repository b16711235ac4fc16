/*
 * Backs a screen that assigns a change of day off, swapping a day off for a work day for a picked
 * employee, with an optional shift and note. Setting either date reruns Validate, which requires
 * both dates and requires the day off to be earlier than the work day, putting errors on the field
 * concerned. Shift types load when the view loads, and employee search goes through the employee
 * collection. Submit checks the employee pick, then sends the dates, the shift id and the note to
 * the ESS service.
 */
using NorneVex.Helpers.Commands;
using NorneVex.Helpers.Exceptions;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;

public class AssignChangeOffDayViewModel : BaseViewModel
{
	private readonly IEssService _service;
	private bool _employeeSelected = false;
	public IAsyncRelayCommand SubmitCommand { get; }
	public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.DayOff))]
	public DateTimeOffset? DayOff
	{
		get;
		set
		{
			SetProperty(ref field, value);
			// Validate runs after the store, so it sees the new value. Because it checks both
			// dates, changing DayOff can also flag WorkDay.
			Validate();
		}
	}

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Workshift_WorkDay))]
	public DateTimeOffset? WorkDay
	{
		get;
		set
		{
			SetProperty(ref field, value);
			Validate();
		}
	}

	public WorkshiftTypeCollection WorkShifts
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.WorkShift))]
	public WorkshiftTypeWrapper WorkshiftTypeWrapper
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Notes))]
	public string Note
	{
		get;
		set { SetProperty(ref field, value); }
	}

	public bool EmployeeSelected
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Employee))]
	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	public EmployeeWrapper AssignedEmployeeWrapper
	{
		get;
		set { SetProperty(ref field, value); }
	}

	public EmployeesCollection Employees
	{
		get;
		set { SetProperty(ref field, value); }
	}

	public AssignChangeOffDayViewModel(IEssService service)
	{
		_service = service;

		SubmitCommand = CreateAsyncCommnad(async () =>
		{
			EnsureEmployeeSelection();
			// DayOff.Value and WorkDay.Value need both dates set. DateTime keeps the clock time of
			// each value and drops its offset. WorkshiftId may be null, because the shift is read
			// through ?.
			var model = new ChangeLeaveRequestModel { EmployeeId = AssignedEmployeeWrapper.EmployeeId, DayOff = DayOff.Value.DateTime, WorkDay = WorkDay.Value.DateTime, WorkshiftId = WorkshiftTypeWrapper?.Id, Note = Note };

			var result = await _service.AssignChangeOffDayAsync(model);
		}, () => !_employeeSelected);

		SearchEmployeeCommand = CreateSearchCommand(async (text) =>
		{

			await Employees.SearchAsync(text);
		});
	}

	/// <summary>
	/// The shifts come from the attendance service and the employees to pick from from the employee service.
	/// </summary>
	public AssignChangeOffDayViewModel(IEssService service, IAttendanceService attendanceService, IEmployeeService employees) : this(service)
	{
		// WorkShifts and Employees exist only when this constructor is used, and OnLoadedAsync and
		// the employee search both read them.
		WorkShifts = new WorkshiftTypeCollection(attendanceService);
		Employees = new EmployeesCollection(employees);
	}

	/// <summary>
	/// Loading the view fills the shift list for the picker.
	/// </summary>
	public override Task OnLoadedAsync() => WorkShifts.RefreshCommand.ExecuteAsync(null);

	public override void Validate()
	{
		// Since default of DateTimeOffset? is null, both tests here match only a missing date.
		// Example: with DayOff and WorkDay on the same day, DayOff >= WorkDay holds, so WorkDay
		// gets the period message with its label appended.
		if (WorkDay == null || WorkDay == default)
			SetErrors(AppResources.Validation_Required, nameof(WorkDay));
		else if (DayOff != null && DayOff >= WorkDay)
			SetErrors($"{AppResources.Period_ToMustGreaterThanFrom} {AppResources.WorkDay}", nameof(WorkDay));

		// Mirrors the WorkDay block, so an equal or reversed pair puts an error on both fields. A
		// missing WorkDay skips the range part here and reports only Required.
		if (DayOff == null || DayOff == default)
			SetErrors(AppResources.Validation_Required, nameof(DayOff));
		else if (WorkDay != null && WorkDay <= DayOff)
			SetErrors($"{AppResources.Period_ToMustGreaterThanFrom} {AppResources.DayOff}", nameof(DayOff));
	}

	/// <summary>
	/// Rejects a null wrapper and an empty id alike, by throwing a ViewModelException.
	/// </summary>
	private void EnsureEmployeeSelection()
	{
		var empId = AssignedEmployeeWrapper?.EmployeeId;
		if (string.IsNullOrEmpty(empId))
			throw new ViewModelException(AppResources.AssignCourseValidation_SelectEmployee);
	}
}
