/*
 * Backs a screen that assigns a course to a picked employee, with a title, justification,
 * description, date range and country. Setting From or To reruns Validate, which requires both
 * dates and requires From to be earlier than To, putting errors on each field. On each search, the
 * country and employee lists are replaced by new collections built from the ESS service result.
 * Submit checks the employee pick, then sends every field to the ESS service in a course model.
 */
using NorneVex.Helpers.Commands;
using NorneVex.Helpers.Exceptions;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Core.Services;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;

public class AssignCourseViewModel : BaseViewModel
{
	private readonly IEssService _service;
	private bool _employeeSelected = false;
	public IAsyncRelayCommand SubmitCommand { get; }
	public IAsyncRelayCommand<string> SearchCountryCommand { get; }
	public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Title))]
	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	public string Title
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Justification))]
	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	public string Justification
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Description))]
	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	public string Description
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.From))]
	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	public DateTimeOffset? From
	{
		get;
		set
		{
			SetProperty(ref field, value);
			// Validate runs after the store, so it sees the new value. Since it checks both ends,
			// changing From can also add an error on To.
			Validate();
		}
	}

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.To))]
	public DateTimeOffset? To
	{
		get;
		set
		{
			SetProperty(ref field, value);
			// Same as From: each change to To rechecks the whole range.
			Validate();
		}
	}

	public CountryCollection Countries
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Country))]
	public CountryWrapper CountryWrapper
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

	public AssignCourseViewModel(IEssService service)
	{
		_service = service;

		SubmitCommand = CreateAsyncCommnad(async () =>
		{
			EnsureEmployeeSelection();
			// From.Value and To.Value need both dates set, and CountryWrapper must be picked for
			// its Id to be read. DateTime keeps the clock time of each value and drops its offset.
			var model = new CourseModel { Title = Title, Justification = Justification, Description = Description, From = From.Value.DateTime, To = To.Value.DateTime, CountryId = CountryWrapper.Id, EmployeeId = AssignedEmployeeWrapper.EmployeeId };

			var result = await _service.AssignCoursesAsync(model);
		}, () => !_employeeSelected);

		SearchCountryCommand = CreateSearchCommand(async (text) =>
		{

			// The search text travels in a dropdown list model, so an empty text is passed on as
			// it is.
			var result = await _service.ListSelectableCountriesAsync(new Lornetia.MobileApp.Shared.Models.ListDropdownModel { SearchText = text });
			// The whole Countries collection is replaced rather than updated in place, so bound
			// views see the setter run with the new Selectable items.
			Countries = new CountryCollection(result.Selectable);
		});

		SearchEmployeeCommand = CreateSearchCommand(async (text) =>
		{

			// Employees come from the ESS service here, built from the Selectable part of the
			// result, and the collection is replaced on every search.
			var result = await _service.ListSelectableEmployeesAsync(new Lornetia.MobileApp.Shared.Models.ListDropdownModel { SearchText = text });
			Employees = new EmployeesCollection(result.Selectable);
		});
	}

	public override void Validate()
	{
		// Example: From on the 5th and To on the 3rd gives From >= To, so From gets the period
		// message with its label appended. The To block then flags To as well. Equal dates fail
		// both.
		if (From == null || From == default)
			SetErrors(AppResources.Validation_Required, nameof(From));
		else if (To != null && From >= To)
			SetErrors($"{AppResources.Period_ToMustGreaterThanFrom} {AppResources.From}", nameof(From));

		// While From is null, this block reports only Required on a missing To and skips the range
		// check. The From block likewise skips its range check while To is null.
		if (To == null || To == default)
			SetErrors(AppResources.Validation_Required, nameof(To));
		else if (From != null && To <= From)
			SetErrors($"{AppResources.Period_ToMustGreaterThanFrom} {AppResources.To}", nameof(To));
	}

	/// <summary>
	/// A null wrapper or an empty id both count as "no employee" and abort submission with a
	/// localized message.
	/// </summary>
	private void EnsureEmployeeSelection()
	{
		var empId = AssignedEmployeeWrapper?.EmployeeId;
		if (string.IsNullOrEmpty(empId))
			throw new ViewModelException(AppResources.AssignCourseValidation_SelectEmployee);
	}
}
