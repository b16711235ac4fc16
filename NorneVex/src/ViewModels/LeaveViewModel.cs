/*
 * Drives a leave request form that talks to the leave service. Loading the page refreshes four
 * lookup lists in parallel. Choosing a leave type sets which fields the form shows and fetches
 * that type's balance and day count. The start date picker keeps the end date from falling before
 * it. Submit validates the form, builds a request with the optional attachment and sends it. A
 * successful send clears every field and reloads the lists.
 */
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Models;
using NorneVex.Models.Collections;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Windows.Storage;
using Lornetia.MobileApp.Core.Enums;
using NorneVex.Services;

namespace NorneVex.ViewModels;
public partial class LeaveViewModel : BaseViewModel
{
    /// <summary>
    /// Used for the balance, day count and apply calls, and also passed to the leave type list so
    /// it can load its items.
    /// </summary>
    readonly ILeaveService _service;
    /// <summary>
    /// Stores the typed text on the employee list, then refreshes that list.
    /// </summary>
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    #region Private Fields

    /// <summary>
    /// Filled from the balance call for the chosen type, and set back to 0 when the form is
    /// cleared.
    /// </summary>
    double _balance;

    DateTimeOffset? _startDate;
    DateTimeOffset? _endDate;
    bool _isRequestAdvancedSalary;
    bool _showRequestAdvancedSalars;
    bool _hasExitEntryVisa;
    /// <summary>
    /// Holds the ActualDaysCount the server returns for the chosen type and dates; 0 after a reset.
    /// </summary>
    int _daysCount;
    /// <summary>
    /// Kept as text, converted from the chosen leave type's own count when the type is picked.
    /// </summary>
    string _holidayLeaveDaysCount;
    /// <summary>
    /// Set to the current time when the form is cleared; before the first reset it keeps the
    /// default DateTimeOffset value.
    /// </summary>
    DateTimeOffset _toMinDate;
    bool _requireAttachment;
    bool _requireReplacement;
    bool _showBalance;
    StorageFile _attachment;
    string _note;
    ExitEntryVisaTypeWrapper _exitEntryVisaTypeWrapper;
    ExitEntryVisaDurationWrapper _exitEntryVisaDurationWrapper;
    EmployeeWrapper _employeeWrapper;
    LeaveTypeWrapper _selectedLeaveType;
    #endregion

    #region Properties
    public bool ShowBalance
    {
        get => _showBalance;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _showBalance, value);
    }
    public bool RequireAttachment
    {
        get => _requireAttachment;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _requireAttachment, value);
    }
    public bool RequireReplacement
    {
        get => _requireReplacement;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _requireReplacement, value);
    }

    public DateTimeOffset ToMinDate
    {
        get => _toMinDate;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _toMinDate, value);
    }
    /// <summary>
    /// All three lists, plus the employee list, are created in the constructor and loaded by
    /// InitializeDataAsync.
    /// </summary>
    public LeaveTypeCollection LeaveTypes { get; private set; }
    public ExitEntryVisaDurationCollection ExitEntryVisaDurations { get; private set; }
    public ExitEntryVisaTypeCollection ExitEntryVisaTypes { get; private set; }
    [Display(Name = nameof(AppResources.ExitEntryVisa_Type), ResourceType = typeof(AppResources))]
    public ExitEntryVisaTypeWrapper ExitEntryVisaTypeWrapper
    {
        get => _exitEntryVisaTypeWrapper;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _exitEntryVisaTypeWrapper, value);
    }
    [Display(Name = nameof(AppResources.ExitEntryVisa_Duration), ResourceType = typeof(AppResources))]
    public ExitEntryVisaDurationWrapper ExitEntryVisaDurationWrapper
    {
        get => _exitEntryVisaDurationWrapper;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _exitEntryVisaDurationWrapper, value);
    }
    public EmployeesForLeaveReplacementCollection Employees { get; private set; }
    [Display(Name = nameof(AppResources.NameReplacementEmployee), ResourceType = typeof(AppResources))]
    public EmployeeWrapper EmployeeWrapper
    {
        get => _employeeWrapper;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _employeeWrapper, value);
    }

    public IAsyncRelayCommand SubmitCommand { get; }
    public ICommand StartDateSelectedCommand { get; }
    public ICommand EndDateSelectedCommand { get; }
    public ICommand LeaveTypeSelectCommand { get; }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
    public DateTimeOffset? StartDate
    {
        get => _startDate;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _startDate, value);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
    public DateTimeOffset? EndDate
    {
        get => _endDate;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _endDate, value);
    }

    [Display(Name = nameof(AppResources.IsRequestAdvancedSalary), ResourceType = typeof(AppResources))]
    public bool IsRequestAdvancedSalary
    {
        get => _isRequestAdvancedSalary;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _isRequestAdvancedSalary, value);
    }
    public bool ShowRequestAdvancedSalary
    {
        get => _showRequestAdvancedSalars;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _showRequestAdvancedSalars, value);
    }
    public bool HasExitEntryVisa
    {
        get => _hasExitEntryVisa;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _hasExitEntryVisa, value);
    }
    public double Balance
    {
        get => _balance;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _balance, value);
    }
    public int DaysCount
    {
        get => _daysCount;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _daysCount, value);
    }
    public string HolidayLeaveDaysCount
    {
        get => _holidayLeaveDaysCount;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _holidayLeaveDaysCount, value);
    }

    [Display(Name = nameof(AppResources.LeaveType), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public LeaveTypeWrapper SelectedLeaveType
    {
        get => _selectedLeaveType;
        set
        {
            // SetProperty returns true only when the value actually changes. Picking the same type
            // again, or clearing the type to null during a reset, fetches nothing. The fetch runs
            // without being awaited, so its failures reach ErrorMessage through its own catch
            // block.
            if (SetProperty(ref _selectedLeaveType, value) && value is not null)
                _ = OnLeaveTypeSelectedAsync();
        }
    }
    [Display(Name = nameof(AppResources.Attachment), ResourceType = typeof(AppResources))]
    public StorageFile Attachment
    {
        get => _attachment;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _attachment, value);
    }

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Note
    {
        get => _note;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _note, value);
    }
    #endregion

    #region Constructor
    public LeaveViewModel(ILeaveService service, IEmployeeService employeeService)
    {
        _service = service;
        // The lists are built once here and refreshed on every load and after each reset.
        LeaveTypes = new LeaveTypeCollection(service);
        ExitEntryVisaDurations = new ExitEntryVisaDurationCollection();
        ExitEntryVisaTypes = new ExitEntryVisaTypeCollection();
        Employees = new EmployeesForLeaveReplacementCollection(employeeService);
        SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchEmployeeCommand);
        SubmitCommand = new AsyncRelayCommand(OnSubmitCommand);


        StartDateSelectedCommand = new RelayCommand<object>(async selectedData =>
        {
            // The picker passes its value as object; the cast accepts null and throws if the value
            // is anything but a DateTimeOffset.
            StartDate = (DateTimeOffset?)selectedData;

            #region AutoUpdateEndDate
            // Keeps the range ordered: a first pick, or a start moved past the end, pulls the end
            // date along to the start.
            if (EndDate is null || EndDate < StartDate)
            {
                EndDate = StartDate;
            }
            #endregion
        });
        EndDateSelectedCommand = new RelayCommand<object>(async selectedData =>
        {
            // The end picker assigns its value as given; only the start picker reorders the range.
            EndDate = (DateTimeOffset?)selectedData;
        });
        LeaveTypeSelectCommand = new RelayCommand<object>(leaveType =>
        {
            // A value that is not a LeaveTypeWrapper fails the cast, while null passes through and
            // starts no fetch.
            SelectedLeaveType = (LeaveTypeWrapper)leaveType;
        });
    }
    #endregion

    #region Method
    /// <summary>
    /// The lists are fetched when the page loads.
    /// </summary>
    public override Task OnLoadedAsync() => InitializeDataAsync();

    /// <summary>
    /// The chosen type tells which fields the form shows; its balance and the days are fetched.
    /// </summary>
    private async Task OnLeaveTypeSelectedAsync()
    {
        // Runs only after the setter has stored a non-null type, so Model is read from the newly
        // chosen type.
        var type = SelectedLeaveType.Model;
        ShowRequestAdvancedSalary = type.IsAllowAdvanceSalary;
        RequireAttachment = type.IsRequireAttachment;
        RequireReplacement = type.IsRequireReplacement;
        // Balance applies only to the types that show it; the rest hide it.
        ShowBalance = !type.HideBalance;
        // The number is stored as text for display.
        HolidayLeaveDaysCount = type.HolidayLeaveDaysCount.ToString();
        try
        {
            // The balance is fetched before the day count. If the balance call throws, the day
            // count is skipped and the exception message is shown instead.
            Balance = await LoadData(type.Id);
            await UpdateLeaveDays();
        }
        catch (Exception ex)
        {
            ErrorMessage = ex.Message;
        }
    }

    private async Task InitializeDataAsync(object arg = null)
    {
        // The four refreshes run at the same time, and the task finishes only after all of them
        // complete. If any refresh faults, awaiting WhenAll rethrows the first exception to the
        // caller of OnLoadedAsync.
        await Task.WhenAll(LeaveTypes.RefreshCommand.ExecuteAsync(null), ExitEntryVisaDurations.RefreshCommand.ExecuteAsync(null),
            ExitEntryVisaTypes.RefreshCommand.ExecuteAsync(null), Employees.RefreshCommand.ExecuteAsync(null));
    }
    private async Task OnSearchEmployeeCommand(string text)
    {
        // The search term is stored on the collection before its refresh is run.
        Employees.SearchString = text;
        await Employees.RefreshCommand.ExecuteAsync(null);
    }
    public override void Validate()
    {
        // Requests with an exit and return visa check every annotated property, including the visa
        // type, visa duration and replacement employee; others check only type, dates and note.
        if (HasExitEntryVisa)
        {
            ValidateAllProperties();
        }
        else
        {
            ValidateProperty(SelectedLeaveType);
            ValidateProperty(StartDate);
            ValidateProperty(EndDate);
            ValidateProperty(Note);
        }
    }

    private async Task OnSubmitCommand()
    {
        // Validation must come first: ToRequestModel reads StartDate and EndDate as non-null
        // values and throws if either is null.
        if (await ValidateAsync())
        {
            // Safe to build only after validation has passed, because the dates are read through
            // Value.
            LeaveRequestModel requestModel = ToRequestModel();
            // The attachment goes with the request; without one nothing is attached.
            var media = await Attachment.ConvertIntoMediaModelAsync();
            await SendAsync(() => _service.Apply(requestModel, media));

            // Only a sent request clears the form, so a failed request keeps the user's input.
            if (IsSuccess)
            {
                await ResetLeaveRequestDataAsync(null);
            }
        }
    }

    /// <summary>
    /// Clears the form after a successful submit and fetches the lists again.
    /// </summary>
    private async Task ResetLeaveRequestDataAsync(object arg)
    {
        // Clearing the type to null fails the setter's non-null check, so it starts no balance or
        // day fetch.
        StartDate = null;
        EndDate = null;
        Note = null;
        SelectedLeaveType = null;
        ExitEntryVisaTypeWrapper = null;
        ExitEntryVisaDurationWrapper = null;
        EmployeeWrapper = null;
        // The counts and field flags go back to the state they had before any type was chosen.
        DaysCount = 0;
        Balance = 0;
        ShowBalance = false;
        RequireAttachment = false;
        RequireReplacement = false;
        ShowRequestAdvancedSalary = false;
        IsRequestAdvancedSalary = false;
        HasExitEntryVisa = false;
        Attachment = null;
        // The earliest selectable end date moves to the moment of the reset.
        ToMinDate = DateTimeOffset.Now;

        // Errors are cleared after the reload, because clearing properties above can trigger
        // validation messages.
        await InitializeDataAsync();

        // Running this last also removes any Required messages that the null assignments above may
        // have raised.
        ResetErrors();
    }

    private LeaveRequestModel ToRequestModel()
    {
        // DateTimeOffset.DateTime keeps the clock time and drops the offset, so 2024-05-01 09:00
        // +03:00 is sent as 2024-05-01 09:00. When no visa type or duration is chosen, that field
        // gets its default value; when no replacement is chosen, the employee id is null.
        var requestModel = new LeaveRequestModel()
        {
            LeaveTypeId = SelectedLeaveType.LeaveTypeId,
            StartDate = StartDate.Value.DateTime,
            EndDate = EndDate.Value.DateTime,
            IsRequestAdvancedSalary = IsRequestAdvancedSalary,
            ExitAndReturnVisa = HasExitEntryVisa,
            Note = Note,
            ExitEntryVisaType = ExitEntryVisaTypeWrapper?.ExitEntryVisaTypeId ?? default,
            ExitEntryVisaDuration = ExitEntryVisaDurationWrapper?.ExitEntryVisaDurationId ?? default,
            ReplacementEmployeeId = EmployeeWrapper?.EmployeeId,
        };

        return requestModel;
    }

    /// <summary>
    /// The server counts the work days between the dates, both ends included.
    /// </summary>
    private async Task UpdateLeaveDays()
    {
        // With any of the three missing there is nothing to count, so DaysCount keeps its previous
        // value.
        if (StartDate is null || EndDate is null || SelectedLeaveType is null)
        {
            return;
        }

        // Only the type and the two dates are sent; the other request fields stay empty for this
        // call.
        var count = await _service.GetDaysCount(new LeaveRequestModel { LeaveTypeId = SelectedLeaveType.LeaveTypeId, StartDate = StartDate.Value.DateTime, EndDate = EndDate.Value.DateTime });
        DaysCount = count.ActualDaysCount;
    }
    #endregion

    #region Official Holidays
    /// <summary>
    /// Returns only the Balance figure from the service result; the caller catches any exception.
    /// </summary>
    private async Task<double> LoadData(string leaveTypeId)
    {
        var result = await _service.GetBalance(leaveTypeId);
        return result.Balance;
    }

    #endregion
}
