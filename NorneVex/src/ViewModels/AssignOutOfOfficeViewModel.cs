/*
 * Builds and sends an out-of-office request for a chosen employee from a date, a From–To time
 * range and a description. The employee list is an EmployeesCollection created over
 * IEmployeeService in one constructor and searched in place with SearchAsync rather than replaced.
 * No template is fetched from the service: OutOfOfficeModel is created here, filled from the form
 * and passed straight to NewRequestAsync. ValidateSendRequest, passed to SubmitCommand, lists what
 * must be filled, and OnSubmit reads those values without null checks.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using NorneVex.Controls;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.ViewModels
{
    public class AssignOutOfOfficeViewModel : BaseViewModel
    {
        private readonly IEssService _service;
        private bool _employeeSelected;
        public IAsyncRelayCommand SubmitCommand { get; }
        public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

        [Display(Name = "Date", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTimeOffset? Date { set; get; }

        [Display(Name = "From", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? From { set; get; }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = "To", ResourceType = typeof(AppResources))]
        public TimeSpan? To { set; get; }
        /// <summary>
        /// Derived on each read as To minus From, and zero while either is empty. For example,
        /// 09:00 to 12:30 gives 3:30, and a To earlier than From gives a negative span.
        /// </summary>
        public TimeSpan TotalTime
        {
            get => To.HasValue && From.HasValue ? (To.Value - From.Value) : TimeSpan.Zero;
        }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = "Description", ResourceType = typeof(AppResources))]
        public string Description { set; get; }
        public bool EmployeeSelected { set; get; }

        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public EmployeeWrapper AssignedEmployeeWrapper { set; get; }
        /// <summary>
        /// Assigned only by the two-argument constructor.
        /// </summary>
        public EmployeesCollection Employees { set; get; }
        /// <summary>
        /// The employees to pick from are the ones the signed-in manager may search.
        /// </summary>
        public AssignOutOfOfficeViewModel(IEssService service, IEmployeeService employees) : this(service)
        {
            // Runs after the chained one-argument constructor, so the commands already exist when
            // the list is created.
            Employees = new(employees);
        }

        /// <summary>
        /// IsBusy is raised and lowered within this synchronous body, so it ends false.
        /// </summary>
        public AssignOutOfOfficeViewModel(IEssService service)
        {
            IsBusy = true;
            _service = service;
            SubmitCommand = new AsyncRelayCommand(OnSubmit, ValidateSendRequest);
            SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchEmployee);
            IsBusy = false;
        }

        /// <summary>
        /// Empty text returns at once and leaves the current results as they are. Other text is
        /// searched on the existing collection, which is not replaced. Errors are only logged, and
        /// IsBusy is cleared in finally on every path.
        /// </summary>
        private async Task OnSearchEmployee(string text)
        {
            try
            {
                IsBusy = true;
                if(string.IsNullOrEmpty(text))
                {
                    return;
                }

                await Employees.SearchAsync(text);
            }
            catch (Exception ex)
            {
                this.Log().Error(ex, ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task OnSubmit()
        {
            try
            {
                // The picked value is moved to the device's local offset before any part of it is
                // read.
                var date = Date.Value.ToLocalTime();

                var request = new OutOfOfficeModel { Date = date.LocalDateTime, From = From, To = To };
                // The template's local calendar date is kept and the picked date's local time of
                // day is added back, then converted to UTC. With a midnight date, 00:00 is added.
                // From and To go with it; TotalTime is not sent.
                request.Date = request.Date.Date.Add(date.TimeOfDay).ToUniversalTime();
                // The employee is identified by the wrapper's EmployeeId, not by an entity's
                // PersonID.
                request.EmployeeId = AssignedEmployeeWrapper.EmployeeId;
                request.Description = Description;
                // Sent as built here; the form is not cleared afterwards.
                await _service.NewRequestAsync(request);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; the form is not cleared on success or failure.
                this.Log().Error(ex, ex.Message);
                await HandleException(ex);
            }
            finally
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Description must contain a non-whitespace character, so "  " fails, while From, To, the
        /// employee and Date need only be non-null.
        /// </summary>
        private bool ValidateSendRequest()
        {
            var canSend = false;
            canSend = !string.IsNullOrWhiteSpace(Description)
                && From.HasValue
                && To.HasValue
                && AssignedEmployeeWrapper != null
                && Date.HasValue;
            ;

            return canSend;
        }
    }
}
