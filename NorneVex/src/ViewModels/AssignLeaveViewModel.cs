/*
 * A form for filing leave on behalf of an employee picked from a searchable list. Picking both an
 * employee and a leave type starts LoadBalanceAsync, which sets the form's visibility and
 * requirement flags from the type and fetches that employee's balance. SetTotalDays then asks the
 * service for the day counts of the chosen dates and works out the balance left. Validate combines
 * the attribute checks with rules that depend on the leave type. SubmitCommand runs only when no
 * errors remain, and it sends a LeaveRequestModel together with the attachment.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
    public partial class AssignLeaveViewModel : BaseViewModel
    {
        #region Variabes

        /// <summary>
        /// The service fetches the balance, counts the days and files the request; the second
        /// constructor also hands it to the leave type list.
        /// </summary>
        private readonly ILeaveService _service;
        private double _balance;
        private DateTimeOffset? _startDate;
        private DateTimeOffset? _endDate;
        private bool _isRequestAdvancedSalary;
        private bool _showRequestAdvancedSalars;
        private bool _showEntryVisa;
        private int _daysCount;
        /// <summary>
        /// Kept as text; SetTotalDays fills it from the service's count and sets "0" when any input
        /// is missing.
        /// </summary>
        private string _holidayLeaveDaysCount;
        private DateTimeOffset _minDate;
        private bool _requireAttachment;
        private bool _requireReplacement;
        private bool _showBalance;
        private bool _employeeSelected;
        private LeaveBalanceModel _leaveBalanceModel;
        private Windows.Storage.StorageFile _attachment;
        private string _notes;
        private ExitEntryVisaTypeWrapper _exitEntryVisaTypeWrapper;
        private ExitEntryVisaDurationWrapper _exitEntryVisaDurationWrapper;
        private EmployeeWrapper _replacementEmployeesWrapper;
        private EmployeeWrapper _assignedEmployeesWrapper;
        private LeaveTypeWrapper _selectedLeaveType;
        private EmployeesCollection _employeeCollection;
        /// <summary>
        /// These fields share their type's name and back the collection properties below; Validate
        /// searches LeaveTypeCollection directly.
        /// </summary>
        private EmployeesCollection ReplacementEmployeeCollection;
        private ObservableCollection<LeaveTypeWrapper> LeaveTypeCollection;
        private ExitEntryVisaDurationCollection ExitEntryVisaDurationCollection;
        private ExitEntryVisaTypeCollection ExitEntryVisaTypeCollection;

        #endregion Variabes

        #region Commands

        public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }
        public IAsyncRelayCommand<string> SearchReplacementEmployeeCommand { get; }

        #endregion Commands

        #region Properties

        public bool EmployeeSelected
        {
            // Set by the handler in the second constructor to whether an employee is currently
            // picked; like the other plain setters here, it raises a notification even when the
            // value is unchanged.
            get => _employeeSelected; set { _employeeSelected = value; NotifyPropertyChanged(); }
        }

        public bool ShowBalance
        {
            get => _showBalance; set { _showBalance = value; NotifyPropertyChanged(); }
        }

        public bool RequireAttachment
        {
            get => _requireAttachment; set { _requireAttachment = value; NotifyPropertyChanged(); }
        }

        public bool RequireReplacement
        {
            get => _requireReplacement; set { _requireReplacement = value; NotifyPropertyChanged(); }
        }

        /// <summary>
        /// Whether the chosen leave type asks for an attachment.
        /// </summary>
        public bool ImportLeaveAttachmentRequired { get; set; }

        public DateTimeOffset MinDate
        {
            get => _minDate;
            set { _minDate = value; NotifyPropertyChanged(); }
        }

        #region Collection

        public ObservableCollection<LeaveTypeWrapper> LeaveTypes
        {
            get => LeaveTypeCollection;
            // The field is written through the callback passed to SetProperty, not assigned
            // directly.
            set => SetProperty(LeaveTypeCollection, value, collection => LeaveTypeCollection = collection);
        }

        public ExitEntryVisaDurationCollection ExitEntryVisaDurations
        {
            get => ExitEntryVisaDurationCollection;
            set => SetProperty(ExitEntryVisaDurationCollection, value, collection => ExitEntryVisaDurationCollection = collection);
        }

        public ExitEntryVisaTypeCollection ExitEntryVisaTypes
        {
            get => ExitEntryVisaTypeCollection;
            set => SetProperty(ExitEntryVisaTypeCollection, value, collection => ExitEntryVisaTypeCollection = collection);
        }

        [Display(Name = nameof(AppResources.ExitEntryVisa_Type), ResourceType = typeof(AppResources))]
        public ExitEntryVisaTypeWrapper ExitEntryVisaTypeWrapper
        {
            get => _exitEntryVisaTypeWrapper;
            set => SetProperty(_exitEntryVisaTypeWrapper, value, wrapper => _exitEntryVisaTypeWrapper = wrapper);
        }

        [Display(Name = nameof(AppResources.ExitEntryVisa_Duration), ResourceType = typeof(AppResources))]
        public ExitEntryVisaDurationWrapper ExitEntryVisaDurationWrapper
        {
            get => _exitEntryVisaDurationWrapper;
            set => SetProperty(_exitEntryVisaDurationWrapper, value, wrapper => _exitEntryVisaDurationWrapper = wrapper);
        }

        public EmployeesCollection Employees
        {
            get => _employeeCollection;
            set => SetProperty(_employeeCollection, value, collection => _employeeCollection = collection);
        }

        public EmployeesCollection ReplacementEmployees
        {
            get => ReplacementEmployeeCollection;
            set => SetProperty(ReplacementEmployeeCollection, value, collection => ReplacementEmployeeCollection = collection);
        }

        [Display(Name = nameof(AppResources.NameReplacementEmployee), ResourceType = typeof(AppResources))]
        public EmployeeWrapper ReplacementEmployeeWrapper
        {
            get => _replacementEmployeesWrapper;
            set => SetProperty(_replacementEmployeesWrapper, value, wrapper => _replacementEmployeesWrapper = wrapper);
        }

        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public EmployeeWrapper AssignedEmployeeWrapper
        {
            get => _assignedEmployeesWrapper;
            // The change notification from this setter is what the second constructor's handler
            // listens for to reload the balance.
            set => SetProperty(_assignedEmployeesWrapper, value, wrapper => _assignedEmployeesWrapper = wrapper);
        }
        #endregion Collection

        public IAsyncRelayCommand SubmitCommand { get; }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
        public DateTimeOffset? StartDate
        {
            get => _startDate;
            set
            {
                // Store first, then recount, so SetTotalDays sees the new date; while EndDate is
                // still empty the counts reset to zero.
                SetProperty(ref _startDate, value);
                SetTotalDays();
            }
        }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
        public DateTimeOffset? EndDate
        {
            get => _endDate;
            set
            {
                SetProperty(ref _endDate, value);
                SetTotalDays();
            }
        }

        [Display(Name = nameof(AppResources.IsRequestAdvancedSalary), ResourceType = typeof(AppResources))]
        public bool IsRequestAdvancedSalary
        {
            get => _isRequestAdvancedSalary;
            set { _isRequestAdvancedSalary = value; NotifyPropertyChanged(); }
        }

        #region Visibility

        public bool ShowRequestAdvancedSalary
        {
            get => _showRequestAdvancedSalars;
            set { _showRequestAdvancedSalars = value; NotifyPropertyChanged(); }
        }

        public bool ShowEntryVisa
        {
            get => _showEntryVisa;
            set { _showEntryVisa = value; NotifyPropertyChanged(); }
        }
        #endregion Visibility

        /// <summary>
        /// Filled by LoadBalanceAsync; SetTotalDays computes nothing until this is non-null.
        /// </summary>
        public LeaveBalanceModel LeaveBalanceModel { get => _leaveBalanceModel; set { _leaveBalanceModel = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// The balance left after this request. For example, a balance of 21 with 5 actual days
        /// gives 16, and it is 0 when the balance or either date is missing.
        /// </summary>
        public double Balance
        {
            get => _balance;
            set { _balance = value; NotifyPropertyChanged(); }
        }

        public int DaysCount
        {
            get => _daysCount;
            set { _daysCount = value; NotifyPropertyChanged(); }
        }

        public string HolidayLeaveDaysCount
        {
            get => _holidayLeaveDaysCount;
            set { _holidayLeaveDaysCount = value; NotifyPropertyChanged(); }
        }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.LeaveType), ResourceType = typeof(AppResources))]
        public LeaveTypeWrapper SelectedLeaveType
        {
            get => _selectedLeaveType;
            set
            {
                _selectedLeaveType = value;
                NotifyPropertyChanged();
                // The discard lets the setter return without waiting for the fetch. The flag
                // updates in LoadBalanceAsync run before its first await, and Validate reads the
                // type from LeaveTypeCollection anyway.
                _ = LoadBalanceAsync();
                Validate();
            }
        }

        [Display(Name = nameof(AppResources.Attachment), ResourceType = typeof(AppResources))]
        public Windows.Storage.StorageFile Attachment
        {
            get => _attachment;
            set
            {
                _attachment = value;
                NotifyPropertyChanged();
                // Re-validating here clears or raises the attachment error as soon as a file is
                // chosen or removed.
                Validate();
            }
        }

        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Note
        {
            get => _notes;
            set
            {
                _notes = value;
                // Note is Required, so an empty note keeps an error until text is entered.
                Validate();
                NotifyPropertyChanged();
            }
        }

        #endregion Properties

        /// <summary>
        /// Only wires the commands and the service; the pick lists and the employee-change handler
        /// come from the second constructor.
        /// </summary>
        public AssignLeaveViewModel(ILeaveService service)
        {
            SubmitCommand = new AsyncRelayCommand(SubmitClicked);
            SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchAssignedEmployeeCommand);
            SearchReplacementEmployeeCommand = new AsyncRelayCommand<string>(OnSearchReplacementEmployeeCommand);

            ImportLeaveAttachmentRequired = false;
            _service = service;
        }

        /// <summary>
        /// The employees to pick from come through the employee service; picking one loads their
        /// balance of the chosen leave type.
        /// </summary>
        public AssignLeaveViewModel(ILeaveService service, IEmployeeService employees) : this(service)
        {
            Employees = new EmployeesCollection(employees);
            ReplacementEmployees = new EmployeesCollection(employees);
            LeaveTypes = new NorneVex.Models.Collections.LeaveTypeCollection(service);
            ExitEntryVisaDurations = new ExitEntryVisaDurationCollection();
            ExitEntryVisaTypes = new ExitEntryVisaTypeCollection();
            // Each change to AssignedEmployeeWrapper, including clearing it, updates
            // EmployeeSelected and tries to load the balance; LoadBalanceAsync returns early when
            // no employee is set.
            PropertyChanged += (_, e) =>
            {
                if (e.PropertyName != nameof(AssignedEmployeeWrapper)) return;
                EmployeeSelected = AssignedEmployeeWrapper != null;
                _ = LoadBalanceAsync();
            };
        }

        #region Methods

        /// <summary>
        /// The pick lists are fetched when the page loads.
        /// </summary>
        public override Task OnLoadedAsync() => Task.WhenAll(((BaseCollection<LeaveTypeWrapper>)LeaveTypes).RefreshCommand.ExecuteAsync(null),
            ExitEntryVisaDurations.RefreshCommand.ExecuteAsync(null), ExitEntryVisaTypes.RefreshCommand.ExecuteAsync(null));

        /// <summary>
        /// The two searches use separate collections, so results for the assigned employee and for
        /// the replacement do not overwrite each other.
        /// </summary>
        private Task OnSearchAssignedEmployeeCommand(string text) => Employees.SearchAsync(text);

        private Task OnSearchReplacementEmployeeCommand(string text) => ReplacementEmployees.SearchAsync(text);

        /// <summary>
        /// The chosen type tells which fields the form needs; the picked employee's balance of it
        /// is fetched and the days are counted again.
        /// </summary>
        private async Task LoadBalanceAsync()
        {
            // The balance depends on both the type Id and the employee Id, so nothing is fetched
            // until both are picked.
            if (AssignedEmployeeWrapper is null || SelectedLeaveType is null) return;
            var type = SelectedLeaveType.Model;
            ShowRequestAdvancedSalary = type.IsAllowAdvanceSalary;
            // One chained assignment keeps the shown requirement and the public flag in step.
            RequireAttachment = ImportLeaveAttachmentRequired = type.IsRequireAttachment;
            RequireReplacement = type.IsRequireReplacement;
            ShowBalance = !type.HideBalance;
            try
            {
                // On failure the message goes to ErrorMessage, and the flags set above stay in
                // place.
                LeaveBalanceModel = await _service.GetBalance(type.Id, AssignedEmployeeWrapper.EmployeeId);
                // Recounting after the fetch makes Balance use the newly loaded figure.
                SetTotalDays();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Files the leave for the picked employee once the form is valid; the attachment goes with it.
        /// </summary>
        private async Task SubmitClicked()
        {
            // Validation runs and its messages are shown before the error check. Because of the
            // Required attributes on the dates, the employee and the leave type, the reads of
            // .Value and the wrapper members below are only reached when those are set.
            Validate();
            ValidationsVisible();
            if (HasErrors) return;
            // A missing visa wrapper sends the default Id, and a missing replacement leaves
            // ReplacementEmployeeId null.
            var model = new LeaveRequestModel
            {
                EmployeeId = AssignedEmployeeWrapper.EmployeeId,
                LeaveTypeId = SelectedLeaveType.LeaveTypeId,
                StartDate = StartDate.Value.DateTime,
                EndDate = EndDate.Value.DateTime,
                IsRequestAdvancedSalary = IsRequestAdvancedSalary,
                ExitAndReturnVisa = ShowEntryVisa,
                ExitEntryVisaType = ExitEntryVisaTypeWrapper?.ExitEntryVisaTypeId ?? default,
                ExitEntryVisaDuration = ExitEntryVisaDurationWrapper?.ExitEntryVisaDurationId ?? default,
                ReplacementEmployeeId = ReplacementEmployeeWrapper?.EmployeeId,
                Note = Note,
            };
            var media = await Attachment.ConvertIntoMediaModelAsync();
            // The apply call is passed to SendAsync from the base class, which runs it.
            await SendAsync(() => _service.Apply(model, media));
        }

        /// <summary>
        /// This is called from the date setters and after a balance load. Because it is async void,
        /// none of these callers wait for the count to finish.
        /// </summary>
        private async void SetTotalDays()
        {
            if (LeaveBalanceModel != null && StartDate != null && EndDate != null)
            {
                // The type Id comes from the loaded balance rather than from SelectedLeaveType,
                // and the employee Id may be null if no one is picked.
                var days = await _service.GetDaysCount(new LeaveRequestModel { LeaveTypeId = LeaveBalanceModel.LeaveTypeId, StartDate = StartDate.Value.DateTime, EndDate = EndDate.Value.DateTime, EmployeeId = AssignedEmployeeWrapper?.EmployeeId });
                DaysCount = days.ActualDaysCount;
                HolidayLeaveDaysCount = days.HolidayLeaveDaysCount.ToString();
                // For example, LeaveBalanceModel.Balance 10 and ActualDaysCount 3 give a Balance
                // of 7, while DaysCount shows 3.
                Balance = LeaveBalanceModel.Balance - days.ActualDaysCount;
            }
            else
            {
                // Any missing input resets all three displays, so figures from earlier dates do
                // not linger.
                DaysCount = 0;
                HolidayLeaveDaysCount = "0";
                Balance = 0;
            }
            // Re-validating here lets date errors update whenever the counts change.
            Validate();
        }

        public override void Validate()
        {
            // Errors from the previous run are cleared first, then the attribute checks run, and
            // the type-dependent rules add to them.
            ClearErrors();

            base.ValidateAllProperties();

            if (LeaveTypeCollection is not null && SelectedLeaveType is not null)
            {
                // The type is looked up by Id in the loaded list. If it is not found, leaveType is
                // null, and only ShowEntryVisa can make the attachment required.
                var leaveType = LeaveTypeCollection.FirstOrDefault(x => x.LeaveTypeId == SelectedLeaveType.LeaveTypeId)?.Model;
                // An attachment is required when the type asks for one or when ShowEntryVisa is
                // true.
                if ((leaveType?.IsRequireAttachment == true || ShowEntryVisa) && (Attachment == null))
                {
                    AddError(AppResources.Validation_Required, nameof(Attachment));
                }
                // A replacement employee is required only when the matched type asks for one.
                if ((leaveType?.IsRequireReplacement == true) && (ReplacementEmployeeWrapper == null))
                {
                    AddError(AppResources.Validation_Required, nameof(ReplacementEmployeeWrapper));
                }
            }
        }
        #endregion Methods
    }
}
