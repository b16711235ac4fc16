/*
 * Backs a screen that assigns a benefit disbursement to a picked employee. The benefit list is
 * filled when the view loads, and again on each search after the search text is set. Employee
 * search goes through the employee collection. Submit first checks that an employee is picked. It
 * then packs the employee id, the benefit id and the note into a disbursement model and sends it
 * to the ESS service.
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

public class AssignBenefitDisbursementViewModel : BaseViewModel
{
	private readonly IEssService _service;
	private bool _employeeSelected = false;
	public IAsyncRelayCommand SubmitCommand { get; }
	public IAsyncRelayCommand<string> SearchBenefitCommand { get; }
	public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Notes))]
	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	public string Note
	{
		get;
		set { SetProperty(ref field, value); }
	}
	public BenefitCollection Benefits
	{
		get;
		set { SetProperty(ref field, value); }
	}

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Benefits))]
	public BenefitWrapper BenefitWrapper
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

	public AssignBenefitDisbursementViewModel(IEssService service)
	{
		_service = service;
		// The benefit collection is built from the same service here, so it exists before
		// OnLoadedAsync or the benefit search command use it.
		Benefits = new BenefitCollection(service);

		// The employee check runs before the model is built, so a missing pick ends in a
		// ViewModelException with a localized message instead of a dereference of a null
		// AssignedEmployeeWrapper. The second delegate is the can-execute test, read from the
		// _employeeSelected field.
		SubmitCommand = CreateAsyncCommnad(async () =>
		{
			EnsureEmployeeSelection();
			var model = new BenefitDisbursementModel { EmployeeId = AssignedEmployeeWrapper.EmployeeId, BenefitId = BenefitWrapper.Id, Note = Note };

			var result = await _service.AssignBenefitDisbursementAsync(model);
		}, () => !_employeeSelected);

		// The search text is stored first, so the refresh that follows queries with the new text.
		SearchBenefitCommand = CreateSearchCommand(async (text) =>
		{
			Benefits.SearchString = text;
			await Benefits.RefreshCommand.ExecuteAsync(null);
		});

		SearchEmployeeCommand = CreateSearchCommand(async (text) =>
		{

			// Relies on Employees, which only the two-argument constructor assigns.
			await Employees.SearchAsync(text);
		});
	}

	/// <summary>
	/// The employees to pick from are searched through the employee service.
	/// </summary>
	public AssignBenefitDisbursementViewModel(IEssService service, IEmployeeService employees) : this(service) => Employees = new EmployeesCollection(employees);

	/// <summary>
	/// Loading the view runs the same refresh command the benefit search uses, with whatever search
	/// string is set at that moment.
	/// </summary>
	public override Task OnLoadedAsync() => Benefits.RefreshCommand.ExecuteAsync(null);

	/// <summary>
	/// Throws when no employee is picked or the picked wrapper carries an empty id. Either case
	/// stops submission with the localized "select employee" message.
	/// </summary>
	private void EnsureEmployeeSelection()
	{
		var empId = AssignedEmployeeWrapper?.EmployeeId;
		if (string.IsNullOrEmpty(empId))
			throw new ViewModelException(AppResources.AssignBenefitValidation_SelectEmployee);
	}
}
