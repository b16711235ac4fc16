using Lornetia.MobileApp.Core.Enums;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Attributes;
using NorneVex.Helpers.Commands;
using NorneVex.Helpers.ExitEntryVisaTemplateStrategy;
using NorneVex.Models;
using NorneVex.Models.Collections;
using NorneVex.Services;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Windows.Storage;

namespace NorneVex.ViewModels;
public partial class LeaveViewModel : BaseViewModel
{
    readonly ILeaveService _service;
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    #region Private Fields

    double _balance;

    DateTimeOffset? _startDate;
    DateTimeOffset? _endDate;
    bool _isRequestAdvancedSalary;
    bool _showRequestAdvancedSalars;
    bool _hasExitEntryVisa;
    int _daysCount;
    string _holidayLeaveDaysCount;
    DateTimeOffset _toMinDate;
    bool _requireAttachment;
    bool _requireReplacement;
    bool _showBalance;
    StorageFile _attachment;
    string _note;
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
        set => _ = SetPropertyAndNotifyOnCompletion(ref _selectedLeaveType, value);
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
    public LeaveViewModel(ILeaveService service)
    {
        _service = service;
        SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchEmployeeCommand);
        SubmitCommand = new AsyncRelayCommand(OnSubmitCommand);


        StartDateSelectedCommand = new RelayCommand(async selectedData =>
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
        EndDateSelectedCommand = new RelayCommand(async selectedData =>
        {
            EndDate = (DateTimeOffset?)selectedData;
        });
        LeaveTypeSelectCommand = new RelayCommand(async text =>
        {
            // Reading LeaveTypeId below throws if this is null, so the command must only receive a
            // selected LeaveTypeWrapper.
            SelectedLeaveType = (LeaveTypeWrapper)text;

            // The flags set here are only ever turned on, never off; switching from one type to
            // another leaves the earlier type's fields showing until the form is reset.
            switch (SelectedLeaveType.LeaveTypeId)
            {
                case LeaveTypeTypeEnum.MarriageLeave:
                case LeaveTypeTypeEnum.PaternityLeave:
                    {
                        // Days are only recomputed when Marriage or Paternity leave is chosen, and
                        // only if both dates are already set; choosing dates afterwards does not
                        // update DaysCount.
                        UpdateLeaveDays();
                        break;
                    }
                case LeaveTypeTypeEnum.PassportVisa:
                    {
                        HasExitEntryVisa = true;
                        break;
                    }
                case LeaveTypeTypeEnum.AdvancedSalary:
                case LeaveTypeTypeEnum.UnpaidLeave:
                    {
                        ShowRequestAdvancedSalary = true;
                        break;
                    }
            }

            // Balance applies only to the listed types; the rest hide it.
            ShowBalance = SelectedLeaveType.LeaveTypeId is
            LeaveTypeTypeEnum.AnnualLeave or
            LeaveTypeTypeEnum.SickLeave or
            LeaveTypeTypeEnum.MarriageLeave or
            LeaveTypeTypeEnum.MaternityLeave or
            LeaveTypeTypeEnum.FamilyCareLeave or
            LeaveTypeTypeEnum.UnpaidLeave;
        });

        // Both loads are started without awaiting and run at the same time; a failure in either is
        // not observed here.
        _ = OnInitialLoadAsync();
        _ = InitializeDataAsync();
    }
    #endregion

    #region Method
    private async Task InitializeDataAsync(object arg = null)
    {
        // Lists are assigned as plain properties with no change notification, so a bound view does
        // not see the new collections unless it reads them again.
        LeaveTypes = await _service.GetLeaveTypesAsync();
        ExitEntryVisaDurations = await _service.GetExitEntryVisaDurationsAsync();
        ExitEntryVisaTypes = await _service.GetExitEntryVisaTypesAsync();
        Employees = await _service.GetEmployeesForLeaveReplacementAsync(SearchQuery);
    }
    private async Task OnSearchEmployeeCommand(string text)
    {
        Employees = await _service.GetEmployeesForLeaveReplacementAsync(text);
    }
    public override void Validate()
    {
        // Passport and visa requests check every annotated property, including the visa type, visa
        // duration and replacement employee; other types check only type, dates and note.
        if (SelectedLeaveType?.LeaveTypeId is LeaveTypeTypeEnum.PassportVisa)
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
        // Validation must come first: ToRequestModel casts StartDate and EndDate to non-null
        // values and throws if either is null.
        Validate();
        if (!HasErrors)
        {
            LeaveRequestModel requestModel = ToRequestModel();
            if (Attachment is not null)
            {
                // The attachment is uploaded before the request so its id can go into the model;
                // if the upload returns null, the request is sent with no attachment id.
                var media = await _service.SendLeaveAttachmentAsync(Attachment);
                requestModel.AttachmentId = media?.Id;
            }
            // Passport and visa leave goes to its own endpoint; all other types go to the general
            // leave endpoint.
            if (SelectedLeaveType.LeaveTypeId is LeaveTypeTypeEnum.PassportVisa)
            {
                var apiResult = await _service.SendExitEntryVisaRequestAsync(requestModel);
                await DialogManager.ShowDialogAsync(apiResult.Message,
                    apiResult.Code is 0 ? AppResources.Success : AppResources.Error);

                // A Code of 0 means success; only then is the form cleared, so a failed request
                // keeps the user's input.
                if (apiResult.Code is 0)
                {
                    await ResetLeaveRequestDataAsync(null);
                }
            }
            else
            {
                var apiResult = await _service.SendLeaveRequestAsync(requestModel);
                await DialogManager.ShowDialogAsync(apiResult.Message,
                    apiResult.Code is 0 ? AppResources.Success : AppResources.Error);

                if (apiResult.Code is 0)
                {
                    await ResetLeaveRequestDataAsync(null);
                }
            }
        }
    }

    /// <summary>
    /// Clears the form after a successful submit and fetches the lists again.
    /// </summary>
    private async Task ResetLeaveRequestDataAsync(object arg)
    {
        StartDate = null;
        EndDate = null;
        Note = null;
        SelectedLeaveType = null;
        ExitEntryVisaTypeWrapper = null;
        ExitEntryVisaDurationWrapper = null;
        EmployeeWrapper = null;
        DaysCount = 0;
        Balance = 0;
        ShowBalance = false;
        RequireAttachment = false;
        RequireReplacement = false;
        // These fields are written directly, so no change notification is raised and bound
        // controls keep showing their old state.
        _showRequestAdvancedSalars = true;
        _isRequestAdvancedSalary = false;
        _hasExitEntryVisa = false;
        Attachment = null;
        // Written directly, so a bound minimum date does not update.
        _toMinDate = DateTimeOffset.Now;

        // Errors are cleared after the reload, because clearing properties above can trigger
        // validation messages.
        await InitializeDataAsync();

        ResetErrors();
    }

    private LeaveRequestModel ToRequestModel()
    {
        // DaysCount for passport and visa leave comes from the template strategy for the selected
        // type; every other type uses the stored DaysCount.
        var requestModel = new LeaveRequestModel()
        {
            LeaveTypeId = SelectedLeaveType.LeaveTypeId,
            StartDate = (DateTimeOffset)StartDate,
            EndDate = (DateTimeOffset)EndDate,
            IsRequestAdvancedSalary = IsRequestAdvancedSalary,
            HasExitEntryVisa = HasExitEntryVisa,
            Balance = Balance,
            DaysCount = SelectedLeaveType.LeaveTypeId is LeaveTypeTypeEnum.PassportVisa
                ? ExitEntryVisaTemplateFactory.Create(SelectedLeaveType).CalculateDays(this)
                : DaysCount,
            HolidayLeaveDaysCount = HolidayLeaveDaysCount,
            AttachmentId = null,
            Note = Note,
            ExitEntryVisaTypeId = ExitEntryVisaTypeWrapper?.ExitEntryVisaTypeId,
            ExitEntryVisaDurationId = ExitEntryVisaDurationWrapper?.ExitEntryVisaDurationId,
            AssignEmployeeId = EmployeeWrapper?.EmployeeId ?? 0,
        };

        return requestModel;
    }

    private async Task OnInitialLoadAsync()
    {
        // Balance is loaded for annual leave at startup, before any leave type is chosen.
        Balance = await LoadData(LeaveTypeTypeEnum.AnnualLeave, HolidayLeaveDaysCount);
    }


    private void UpdateLeaveDays()
    {
        if (StartDate is null || EndDate is null)
        {
            return;
        }

        // Both dates are known to be non-null here, so the cast of the nullable difference cannot
        // fail.
        TimeSpan span = (TimeSpan)(EndDate - StartDate);

        // Counts both ends: 3 June to 5 June gives 2 days plus 1, so 3 days.
        int day = span.Days + 1;
        // When the count equals LeaveValidator.FridayNumber or SaturdayNumber, it is replaced by
        // WorkDaysInWeek minus that count; any other count is kept as it is.
        DaysCount = day == LeaveValidator.FridayNumber || day == LeaveValidator.SaturdayNumber
            ? LeaveValidator.WorkDaysInWeek - day
            : day;
    }
    #endregion

    #region Official Holidays
    private async Task<double> LoadData(LeaveTypeTypeEnum leaveTypeTypeId, string holidayLeaveDaysCount)
    {
        var result = await _service.GetSelectedLeaveBalanceAsync(leaveTypeTypeId, holidayLeaveDaysCount);
        return result.Balance;
    }

    #endregion
}
