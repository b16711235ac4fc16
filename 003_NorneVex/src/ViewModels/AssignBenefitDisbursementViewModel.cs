using NorneVex.Helpers.Commands;
using NorneVex.Helpers.Exceptions;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Extensions;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.ViewRequests;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;

/// <summary>
/// Screen where a manager assigns a benefit payout to a chosen employee. Submitting requires a
/// non-empty employee id; the other required fields are declared through data annotations.
/// </summary>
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
		set { SetProperty(ref field, value); }
	}
	public BenefitCollection Benefits
	{
		set { SetProperty(ref field, value); }
	}

	[Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
	[Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Benefits))]
	public BenefitWrapper BenefitWrapper
	{
		set { SetProperty(ref field, value); }
	}
	public bool EmployeeSelected
	{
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
		set { SetProperty(ref field, value); }
	}

	public AssignBenefitDisbursementViewModel(IEssService service)
	{
		_service = service;

		// The employee check runs before the request model is built, so no request is sent without
		// a real employee id.
		SubmitCommand = CreateAsyncCommnad(async () =>
		{
			EnsureEmployeeSelection();
			// The request model is built from this view model's current property values, so every
			// field must be set before this point.
			var model = this.ToRequestModel<AssignBenefitDisbursementRequest>();

			var chechInResult = await _service.AssignBenefitDisbursementAsync(model);
		}, () => !_employeeSelected);

		// Each search replaces the whole Benefits collection rather than merging into it, so stale
		// matches from an earlier search text disappear.
		SearchBenefitCommand = CreateSearchCommand(async (text) =>
		{
			var result = await _service.ListSelectableBenefitsAsync(new Lornetia.MobileApp.Shared.Models.ListDropdownModel { SearchText = text });
			Benefits = new BenefitCollection(result.Selectable);
		});

		SearchEmployeeCommand = CreateSearchCommand(async (text) =>
		{

			var result = await _service.ListSelectableEmployeesAsync(new Lornetia.MobileApp.Shared.Models.ListDropdownModel { SearchText = text });
			Employees = new EmployeesCollection(result.Selectable);
		});
	}

	/// <summary>
	/// Throws when no employee is picked or the picked wrapper carries Guid.Empty. Either case
	/// stops submission with the localized "select employee" message.
	/// </summary>
	private void EnsureEmployeeSelection()
	{
		var empId = AssignedEmployeeWrapper?.EmployeeId;
		if (empId == null || empId == Guid.Empty)
			throw new ViewModelException(AppResources.AssignBenefitValidation_SelectEmployee);
	}
}
