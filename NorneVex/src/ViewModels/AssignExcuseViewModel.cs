/*
 * Backs a form that gives an employee, found by name search, an excuse of a chosen type on a date
 * between a From and a To time, with a description and an optional file. Setting From or To
 * recomputes TotalMinutes. Submitting validates the annotated properties, inserts the excuse,
 * uploads the file, then writes the upload's id onto the inserted record with an update. It stops
 * at the first failure and shows its errors. Excuse types load when the view loads; employees are
 * fetched anew on each search.
 */
using System.ComponentModel.DataAnnotations;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using Windows.Storage;

namespace NorneVex.ViewModels;

public class AssignExcuseViewModel:BaseViewModel
{
    private readonly IEssService _service;
    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { get; set; }
    private TimeSpan? _from;
    private TimeSpan? _to;
    private DateTimeOffset? _date;
    /// <summary>
    /// Derived from From and To by SetTotalMinutes, not entered by the user.
    /// </summary>
    private int _totalMinutes;
    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }
    public EmployeesCollection Employees { get; set; }
    public ExcuseTypeCollection ExcuseTypes { get; set; }
    private double _balance;
    public double Balance
    {
        get => _balance;
        set => SetProperty(ref _balance, value);
    }
    public int TotalMinutes
    {
        get => _totalMinutes;
        set => SetProperty(ref _totalMinutes, value);
    }

    private ILogger _logger;
    private bool _employeeSelected;
    public bool EmployeeSelected
    {
        get => _employeeSelected;
        set => SetProperty(ref _employeeSelected, value);
    }
    
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.ExcuseType), ResourceType = typeof(AppResources))]
    public ExcuseTypeWrapper SelectedExcuseType { get; set; }
    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        get => _date;
        set => SetProperty(ref _date, value);
    }
    
    [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? From
    {
        get => _from;
        // SetTotalMinutes runs after every assignment, even one that leaves the value unchanged.
        set
        {
            SetProperty(ref _from, value);
            SetTotalMinutes();
        }
    }

    [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? To
    {
        get => _to;
        set
        {
            SetProperty(ref _to, value);
            SetTotalMinutes();
        }
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
    public string Description { get; set; }

    [Display(Name = nameof(AppResources.Attachment), ResourceType = typeof(AppResources))]
    public StorageFile Attachment { get; set; }
    public AssignExcuseViewModel(IEssService service, ILogger<AssignExcuseViewModel> logger)
    {
        _service = service;
        _logger = logger;
        // Employees is not created here; it is first built by SearchEmployee.
        SubmitCommand = new AsyncRelayCommand(ExectueSubmitAsync);
        SearchEmployeeCommand = new AsyncRelayCommand<string>(SearchEmployee);
        // The collection is created now but filled only when OnLoadedAsync runs its
        // RefreshCommand.
        ExcuseTypes = new ExcuseTypeCollection(service);

    }

    private void SetTotalMinutes()
    {
        // Nothing changes until both times are set, so TotalMinutes keeps its last value while one
        // is null.
        if (From != null && To != null)
        {
            TimeSpan timeSpan = To.Value.Subtract(From.Value);
            // A span of zero or less is taken to cross midnight and gets a day added. From 22:00
            // to 01:30 gives -1230 minutes, plus 1440, so 210. Equal times give 0, so 1440. From
            // 09:00 to 17:00 gives 480. Fractions of a minute are cut off by the int cast.
            TotalMinutes = timeSpan.TotalMinutes>0? (int)timeSpan.TotalMinutes : (int)timeSpan.Add(TimeSpan.FromDays(1)).TotalMinutes;
        }
    }
    private async Task ExectueSubmitAsync()
    {
        // The Required rules on employee, excuse type, date, times and description must pass
        // before these values are read; Date.Value depends on that.
        ValidateAllProperties();
        if (HasErrors)
            return;
        // Date.Value.Date keeps the calendar day and drops the time of day and offset.
        var response = await _service.InsertExcuseAsync(new ExcuseModel()
        {
            EmployeeId = AssignedEmployeeWrapper.EmployeeId,
            EmployeeAdUsername = AssignedEmployeeWrapper.AdUsername,
            ExcuseTypeId = SelectedExcuseType.ExcuseTypeId,
            Date = Date.Value.Date,
            From = From,
            To = To,
            Description = Description,
        });
        if (response is { Succeeded:false })
        {
            await SetErrorsAsync(response);
            return;
        }

        // The upload runs only after the insert has succeeded, so a refused upload returns with
        // the excuse already inserted.
        var attachmentResponse = await AddMediaAsync(Attachment);
        // The upload is judged by its inner Result.Succeeded; the outer Succeeded flag is not
        // checked.
        if (attachmentResponse is { Result.Succeeded: false })
        {
            await SetErrorsAsync(attachmentResponse);
            return;
        }

        // The update is sent even without an attachment, carrying the id from AddMediaAsync's
        // empty result.
        response.Result.AttachmentId=attachmentResponse.Result.Id;
        var updateResponse=  await _service.UpdateExcuseAsync(response.Result);
        if (updateResponse is { Succeeded:false })
        {
            await SetErrorsAsync(updateResponse);
            return;
        }
        // The form closes only after the insert, the upload and the update
        // have all passed their failure checks.
        await NotifyAsync(AppResources.OperationSuccess);
        await BackAsync();

    }

    private async Task SearchEmployee(string text)
    {
        var response=await _service.GetEmployeesListAsync(new EmployeeFilterModel 
            { Name = text });
        // A new collection replaces the old one on each search, and OnPropertyChanged is raised by
        // hand because Employees is a plain auto-property.
        Employees =new EmployeesCollection(response.Result);
        OnPropertyChanged(nameof(Employees));
    }

    public override Task OnLoadedAsync() => ExcuseTypes.RefreshCommand.ExecuteAsync(null);

    /// <summary>
    /// Uploads the attachment when one is picked; without one the answer succeeds with no id. A
    /// refused upload leaves the server's message in ErrorMessage.
    /// </summary>
    private async Task<ServiceResponse<UploadResultModel>> AddMediaAsync(StorageFile file)
    {
        if (file == null)
            return new() { Succeeded = true, Result = new() { Succeeded = true } };
        var answer = await _service.AddMediaAsync(await file.ConvertIntoMediaModelAsync());
        ErrorMessage = answer.Message;
        return answer;
    }
}
