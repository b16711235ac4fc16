/*
 * Backs a form where one user assigns a work shift type to a chosen employee over a date range.
 * The employee search command hands the typed text and the Employees property name to
 * LoadDataAsync. Loading the page refreshes the WorkShifts list of shift types. Validation checks
 * the two dates in converted form before running the attribute checks. The submit command then
 * sends a WorkShiftRequestModel built from the picked employee, shift type and dates through the
 * injected service.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Helpers.Utilities;
using NorneVex.Wrappers;
using NorneVex.Models;
using Microsoft.Extensions.Logging;

namespace NorneVex.ViewModels;

public partial class AssignWorkShiftViewModel : BaseViewModel
{
    #region Commands


    private readonly IEssService _service;

    private bool _employeeSelected;

    private readonly IAsyncRelayCommand _submitCommand;
    public IAsyncRelayCommand SubmitCommand => _submitCommand;

    /// <summary>
    /// The name the page's submit button binds to.
    /// </summary>
    public IAsyncRelayCommand CreateAssignWorkShiftRequestCommand => SubmitCommand;

    private readonly IAsyncRelayCommand<string> _searchEmployeeCommand;

    public IAsyncRelayCommand<string> SearchEmployeeCommand => _searchEmployeeCommand;

    private DateTimeOffset? _from;
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.FromDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? From { set => _from = value; private get => _from; }

    private DateTimeOffset? _to;
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.ToDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? To { set => _to = value; private get => _to; }

    public WorkshiftTypeCollection WorkShifts { set; private get; }

    [Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public WorkshiftTypeWrapper WorkshiftTypeWrapper { set; private get; }

    public bool EmployeeSelected { set => _employeeSelected = value; private get => _employeeSelected; }

    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { set; private get; }

    public EmployeesCollection Employees { set; private get; }

    #region ctor

    public AssignWorkShiftViewModel(IEssService service) : base()
    {
        this._service = service;
        // The command parameter is ignored; submit reads the form's properties.
        this._submitCommand = new AsyncRelayCommand<object>(
                   param => submit());

        this._searchEmployeeCommand = new AsyncRelayCommand<string>(
           text => LoadDataAsync(text, nameof(Employees)));

    }
    #endregion ctor

    public override void Validate()
    {
        // Each date is cut to its day, passed through DateTimeHelper.ToTimeZoneDate and then
        // converted to UTC before being validated. An unset date is passed as null instead.
        ValidateProperty(From.HasValue ? DateTimeHelper.ToTimeZoneDate(From.Value.Date).ToUniversalTime() : null, nameof(From));
        ValidateProperty(To.HasValue ? DateTimeHelper.ToTimeZoneDate(To.Value.Date).ToUniversalTime() : null, nameof(To));
        base.Validate();
    }

    /// <summary>
    /// WorkShifts must be assigned before the page loads, because its refresh command is read here
    /// without a null check.
    /// </summary>
    public override Task OnLoadedAsync() => WorkShifts.RefreshCommand.ExecuteAsync(null);

    /// <summary>
    /// Files the shift for the picked employee over the two dates once the form is valid.
    /// </summary>
    private async Task submit()
    {
        // Stops without sending anything when validation fails.
        if (!await ValidateAsync())
            return;
        // From and To are sent as their DateTime values with the offset dropped; the time zone and
        // UTC conversion used in Validate is not applied here. The employee and shift type reads
        // rely on their Required attributes having passed.
        var model = new WorkShiftRequestModel { EmployeeId = AssignedEmployeeWrapper.EmployeeId, WorkShiftId = WorkshiftTypeWrapper.Id, From = From.Value.DateTime, To = To.Value.DateTime };
        await SendAsync(() => _service.RequestWorkShift(model));
    }
    #endregion Commands
}
