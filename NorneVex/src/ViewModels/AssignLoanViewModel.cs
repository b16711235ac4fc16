/*
 * Lets a user file a loan for an employee they pick. The search command puts the typed text on the
 * employee collection and refreshes it, and picking an employee turns on EmployeeSelected.
 * Submitting validates every annotated property first. Only when no errors remain does it build a
 * LoanModel from the form and pass the service call to SendAsync. Nothing here validates while the
 * user types, so errors appear when Submit is pressed.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
    public partial class AssignLoanViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Used only to request the loan; employee lookups go through the EmployeesCollection built
        /// from IEmployeeService.
        /// </summary>
        private readonly IEssService _service;
        private readonly IAsyncRelayCommand SubmitCMD;
        private bool _employeeSelected;
        private readonly IAsyncRelayCommand<string> _searchAssignedEmployeeCommand;
        private DateTimeOffset? _startDate;
        /// <summary>
        /// The date, month count and amount fields are nullable, so an untouched field stays null
        /// and the Required rule can report it instead of accepting a default such as zero.
        /// </summary>
        private int? _numberOfMonths;
        private decimal? _amount;
        private string _notes;
        private EmployeeWrapper _assignedEmployeesWrapper;
        private EmployeesCollection _employeeCollection;

        #endregion Fields

        #region Commands

        /// <summary>
        /// Both commands are created once in the constructor and exposed read-only, so bindings
        /// always see the same instances.
        /// </summary>
        public IAsyncRelayCommand SubmitCommand => SubmitCMD;
        public IAsyncRelayCommand<string> SearchEmployeeCommand => _searchAssignedEmployeeCommand;

        #endregion Commands

        #region Properties

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.StartDate), ResourceType = typeof(AppResources))]
        public DateTimeOffset? StartDate
        {
            get => _startDate;
            // SetProperty raises change notification. Validation of the attribute rules is left to
            // BaseViewModel.
            set => SetProperty(ref _startDate, value);
        }

        [Display(Name = nameof(AppResources.NumberOfMonths), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public int? NumberOfMonths
        {
            get => _numberOfMonths;
            set => SetProperty(ref _numberOfMonths, value);
        }

        [Display(Name = nameof(AppResources.SalaryPenalty_Amount), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Range(1, int.MaxValue)]
        public decimal? Amount
        {
            get => _amount;
            set => SetProperty(ref _amount, value);
        }

        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Note
        {
            get => _notes;
            // Unlike the leave form, editing the note runs no validation here; an empty note is
            // caught only when Submit runs its checks.
            set
            {
                _notes = value;
                NotifyPropertyChanged();
            }
        }

        public bool EmployeeSelected
        {
            get => _employeeSelected; set { _employeeSelected = value; NotifyPropertyChanged(); }
        }

        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public EmployeeWrapper AssignedEmployeeWrapper
        {
            get => _assignedEmployeesWrapper;
            set
            {
                _assignedEmployeesWrapper = value;
                // Tracks the selection on every assignment: any employee sets it true, and
                // clearing the pick sets it false.
                EmployeeSelected = value != null;
            }
        }

        public EmployeesCollection Employees { get => _employeeCollection; set => SetProperty(ref _employeeCollection, value); }

        #endregion Properties

        /// <summary>
        /// The service is stored before the commands are created so their handlers can use it once
        /// invoked.
        /// </summary>
        public AssignLoanViewModel(IEssService service, IEmployeeService employees)
        {
            _service = service;
            // Target-typed new, so this builds an EmployeesCollection over the employee service.
            Employees = new(employees);
            SubmitCMD = new AsyncRelayCommand(SubmitClicked);
            _searchAssignedEmployeeCommand = new AsyncRelayCommand<string>(OnSearchAssignedEmployeeCommand);
        }

        /// <summary>
        /// Lists the employees whose name matches the text.
        /// </summary>
        private async Task OnSearchAssignedEmployeeCommand(string text)
        {
            // The text is stored before the refresh so the refresh fetches matches for this
            // search, not for the previous one.
            Employees.SearchString = text;
            await Employees.RefreshCommand.ExecuteAsync(null);
        }

        /// <summary>
        /// Files the loan for the picked employee once every annotated property is valid.
        /// </summary>
        private async Task SubmitClicked()
        {
            // Fills HasErrors from the attribute rules, so the next line stops on any missing or
            // out-of-range field before anything is sent.
            ValidateAllProperties();
            if (HasErrors) return;
            // Reading .Value is only reached after the Required checks passed, so the date, month
            // count and amount are all set here.
            var model = new LoanModel { EmployeeId = AssignedEmployeeWrapper.EmployeeId, StartDate = StartDate.Value.DateTime, NumberOfMonths = NumberOfMonths.Value, Amount = Amount.Value, Note = Note };
            await SendAsync(() => _service.RequestLoan(model));
        }
    }
}
