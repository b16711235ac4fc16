/*
 * Collects a remote-work request for an employee (a date and optional notes), validates it with a
 * DataAnnotations-based Validate override, sends it to the ESS service, publishes the created
 * record and navigates back. Employees come from an EmployeesCollection built from an
 * IEmployeeService in the two-argument constructor, which chains to the one-argument constructor.
 * Searching is delegated to that collection.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Events.Message;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace NorneVex.ViewModels;

public class AssignRemoteWorkViewModel : BaseViewModel
{
    #region Private fields

    private readonly IEssService _service;


    private bool _employeeSelected;
    #endregion

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    #endregion
    #region Fields

    private DateTimeOffset? _date;
    [Required(ErrorMessageResourceName = "Validation_Required",
    ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = "Date_RemoteWork", ResourceType = typeof(AppResources))]
    public DateTimeOffset? Date { get => _date; set => Set(ref _date, value, "Validation"); }

    private string _note;
    [Display(Name = "Notes", ResourceType = typeof(AppResources))]
    public string? Note
    {
        get => _note;
        set => Set(ref _note, value, "Validation");
    }

    public bool EmployeeSelected
    {
        get => _employeeSelected;
        set => Set(ref _employeeSelected, value);
    }

    private EmployeeWrapper _assignedEmployeeWrapper;
    [Display(Name = "Employee", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { get => _assignedEmployeeWrapper; set => Set(ref _assignedEmployeeWrapper, value); }

    private EmployeesCollection _employees;
    public EmployeesCollection Employees { get => _employees; set => Set(ref _employees, value); }
    #endregion

    /// <summary>
    /// The employees to pick from are the ones the signed-in manager may search.
    /// </summary>
    public AssignRemoteWorkViewModel(IEssService service, IEmployeeService employees) : this(service)
    {
        Employees = new(employees);
    }

    public AssignRemoteWorkViewModel(IEssService service)
    {
        _service = service ?? throw new ArgumentNullException(nameof(service));


        SubmitCommand = new AsyncRelayCommand(async () =>
        {
            Validate();
            if (IsValid is false)
            {
                ValidationsVisible();
                return;
            }
            else
            {
                // There is only one date here, so no range check follows validation.
                var result = await _service.CreateRemoteWorkRequestAsync(new RemoteWorkRequestModel
                {
                    Date = DateTime.Parse(Date.ToString()),
                    Note = Note,
                    EmployeeId = AssignedEmployeeWrapper.EmployeeId
                });

                // The result is published wrapped in RemoteWorkCreatedMessage, and the return
                // value of Publish is discarded.
                _ = MessagingCenter.Default.Publish(new RemoteWorkCreatedMessage(result));
            }

            await BackAsync();
        });

        SearchEmployeeCommand = new AsyncRelayCommand<string>(async (text) =>
        {
            await Employees.SearchAsync(text);

        });
    }

    /// <summary>
    /// Each run starts valid with errors cleared, so results from an earlier run never linger. All
    /// attributed properties are checked, not only Required ones. On failure, each message is added
    /// under every member it names and ValidateProperties is skipped. For example, a missing Date
    /// and no employee give two results and errors on both properties. ValidateProperties runs only
    /// when every attribute passes.
    /// </summary>
    public override void Validate()
    {
        SetProperty(ref _isValid, true);
        Clear();

        var context = new System.ComponentModel.DataAnnotations.ValidationContext(this);
        var results = new System.Collections.Generic.List<ValidationResult>();

        if (!Validator.TryValidateObject(this, context, results, validateAllProperties: true))
        {
            SetProperty(ref _isValid, false);

            foreach (var validationResult in results)
            {
                foreach (var memberName in validationResult.MemberNames)
                {
                    // A result that names no member adds no error here.
                    AddError(validationResult.ErrorMessage, memberName);
                }
            }

            return;
        }

        ValidateProperties();
    }
}
