/*
 * Backs a form that sends a fixation salary request, with notes, for an employee picked by name
 * search. Searches go to an EmployeesCollection built from IEmployeeService. Submitting validates
 * the chosen employee, sends the request through ProcessAndDoSafeAsync and shows the errors when
 * it did not succeed.
 */
using NorneVex.Helpers.Commands;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;

public class AssignFixationSalaryViewModel : BaseViewModel
{
    private readonly IEssService _service;

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]

    public string Notes { get; set; }
    private bool _employeeSelected;

    public bool EmployeeSelected
    {
        get => _employeeSelected; set => SetProperty(ref _employeeSelected, value);
    }

    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { get; set; }
    public EmployeesCollection Employees { get; set; }

    /// <summary>
    /// The employees to pick from are the ones the signed-in manager may search.
    /// </summary>
    public AssignFixationSalaryViewModel(IEssService service, IEmployeeService employees) : this(service)
    {
        // The chained constructor runs first and sets the service and commands; this one then adds
        // the searchable collection.
        Employees = new(employees);
    }

    /// <summary>
    /// With only this constructor Employees stays unset, and SearchEmployee calls SearchAsync on
    /// it.
    /// </summary>
    public AssignFixationSalaryViewModel(IEssService service)
    {
        _service = service;
        SubmitCommand = new AsyncRelayCommand(ExectueSubmitAsync);
        SearchEmployeeCommand = new AsyncRelayCommand<string>(SearchEmployee);
    }

    /// <summary>
    /// Checks that an employee is picked before reading AssignedEmployeeWrapper.
    /// Unlike the other forms, success leads to no navigation here.
    /// </summary>
    private async Task ExectueSubmitAsync()
    {
        // Only the employee is validated here, so Notes is sent as it stands.
        ValidateProperty(AssignedEmployeeWrapper);
        if (!IsValid)
        {
            ValidationsVisible();
            await NotifyAsync(ErrorMessage);
            return;
        }
        // The call goes through ProcessAndDoSafeAsync, and its outcome is read afterwards from
        // IsSuccess rather than from the response.
        var response = await ProcessAndDoSafeAsync(() => _service.RequestFixationSalary(new FixationSalaryModel()
        {
            EmployeeId = AssignedEmployeeWrapper.EmployeeId,
            Notes = Notes
        }));

        if (!IsSuccess)
        {
            await SetErrorsAsync(response);
            return;
        }
    }

    private async Task SearchEmployee(string text)
    {
        // The search fills the existing collection instead of replacing it, so no property change
        // is raised here.
        await Employees.SearchAsync(text);
    }
}
