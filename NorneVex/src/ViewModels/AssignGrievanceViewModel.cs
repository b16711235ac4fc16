using NorneVex.Helpers.Commands;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels;

/// <summary>
/// View model for the manager form that files a grievance for a chosen employee, with a
/// destination, a subject, a description and a department.
/// </summary>
public class AssignGrievanceViewModel : BaseViewModel
{
    private readonly IEssService _service;

    public IAsyncRelayCommand SubmitCommand { get; }

    public IAsyncRelayCommand<string> SearchGrievanceCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    /// <summary>
    /// Both this destination and GrievanceDestinationWrapper below are required; the destination
    /// goes to DirectedTo, while the wrapper supplies the department.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DirectedTo), ResourceType = typeof(AppResources))]
    public GrievanceDestination GrievanceDestination { get; set; }

    private string _subject;
    [Display(Name = nameof(AppResources.Subject), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    public string Subject
    {
        get => _subject;
        set => SetProperty(ref _subject, value);
    }

    private string _description;
    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public GrievanceDestinationCollection GrievanceDestinations { get; set; }

    /// <summary>
    /// The destinations a grievance may be directed to, to pick GrievanceDestination from.
    /// </summary>
    public GrievanceDestination[] Destinations { get; } = Enum.GetValues<GrievanceDestination>();

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.AttendanceRecord_Event), ResourceType = typeof(AppResources))]
    public GrievanceDestinationWrapper GrievanceDestinationWrapper { get; set; }
    private bool _employeeSelected;
    public bool EmployeeSelected
    {
        get => _employeeSelected; set => SetProperty(ref _employeeSelected, value);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { get; set; }
    public EmployeesCollection Employees { get; set; }

    public AssignGrievanceViewModel(IEssService service) 
        {
        _service = service;
        SubmitCommand = new AsyncRelayCommand(ExectueSubmitAsync);
        SearchGrievanceCommand = new AsyncRelayCommand<string>(SearchGrievance);
        SearchEmployeeCommand = new AsyncRelayCommand<string>(SearchEmployee);

    }
    /// <summary>
    /// Sends nothing until the form's rules pass, so the selected wrapper and the employee are
    /// chosen when they are read.
    /// </summary>
    private async Task ExectueSubmitAsync()
    {
        if (!await ValidateAsync())
            return;
        var response = await _service.InsertGrievanceAsync(new GrievanceModel()
        {
            DirectedTo=GrievanceDestination,
            Subject = Subject,
            Description=Description,
            DepartmentId = GrievanceDestinationWrapper.Id,
            EmployeeId = AssignedEmployeeWrapper.EmployeeId,

        });
        if (response is { Succeeded: false })
        {
            await SetErrorsAsync(response);
            return;
        }
       
        // Only a successful insert closes the form; a failure stays on the form and
        // shows its errors.
        await NotifyAsync(AppResources.OperationSuccess);
        await BackAsync();
    }

    /// <summary>
    /// Each search result is wrapped with its department, whose name appears in the language active
    /// when it is shown.
    /// </summary>
    private async Task SearchGrievance(string text)
    {
        var response = await _service.GetGrievanceEventTypesListAsync(new RelatedEntityTypeFilterModel() { Name = text });
        // A new collection is built on every search, so earlier results are dropped and not
        // merged.
        GrievanceDestinations = new GrievanceDestinationCollection(
            response.Result.Select(p=> 
            new GrievanceDestinationWrapper(p)));
        OnPropertyChanged(nameof(GrievanceDestinations));
    }
    private async Task SearchEmployee(string text)
    {
        var response=await _service.GetEmployeesListAsync(new EmployeeFilterModel() { Name = text });
        Employees =new EmployeesCollection(response.Result);
        OnPropertyChanged(nameof(Employees));
    }
}
