/*
 * Builds and sends an overtime request for a chosen employee. A search fills the employee list.
 * Submit asks IEssService for an OvertimeModel template for the picked instant, then fills in its
 * timestamp, From, To, person and description before sending it back with NewRequestAsync. Each
 * search replaces Employees with a new collection, and empty text reuses the entries already held.
 * ValidateSendRequest, passed to SubmitCommand, lists what must be filled before submitting, and
 * OnSubmit reads those values without null checks.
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
    public class AssignOverTimeViewModel : BaseViewModel
    {
        private readonly IEssService _service;
        private bool _employeeSelected;
        private EmployeesCollection _employees;
        public IAsyncRelayCommand SubmitCommand { get; }
        public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

        [Display(Name = "Date", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTimeOffset? Date { set; get; }

        [Display(Name = "From", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? From { set; get; }

        [Display(Name = "To", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? To { set; get; }
        /// <summary>
        /// Computed on each read: From 17:00 and To 19:15 give 2:15, and the result is zero until
        /// both are set.
        /// </summary>
        public TimeSpan TotalTime
        {
            get => To.HasValue && From.HasValue ? (To.Value - From.Value): TimeSpan.Zero;
        }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = "Description", ResourceType = typeof(AppResources))]
        public string Description { set; get; }
        public bool EmployeeSelected { set; get; }

        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public EmployeeWrapper AssignedEmployeeWrapper { set; get; }
        /// <summary>
        /// Set through SetProperty and replaced as a whole by each search.
        /// </summary>
        public EmployeesCollection Employees { set => SetProperty(ref _employees, value); get => _employees; }

        /// <summary>
        /// The form's card shows while this holds (the page binds its visibility); nothing hides it.
        /// </summary>
        public bool CanAssignOvertime { set; get; } = true;

        /// <summary>
        /// The text the employee picker carries (its Text); the picker shows the picked employee.
        /// </summary>
        public string ShiftSchedule { set; get; }

        /// <summary>
        /// No list is loaded here, so Employees stays null until the first search; an empty first
        /// search passes null entries to the new collection.
        /// </summary>
        public AssignOverTimeViewModel(IEssService service)
        {
            IsBusy = true;
            _service = service;
            SubmitCommand = new AsyncRelayCommand(OnSubmit, ValidateSendRequest);
            SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchEmployee);
            IsBusy = false;
        }

        /// <summary>
        /// Non-empty text queries the service for Attendance-type employees. Failures are only
        /// logged, leaving the previous list in place. IsBusy is cleared in finally on every path,
        /// including the early return.
        /// </summary>
        private async Task OnSearchEmployee(string text)
        {
            try
            {
                IsBusy = true;
                if(string.IsNullOrEmpty(text))
                {
                    Employees = new EmployeesCollection(Employees?.Employees);
                    return;
                }

                Employees = new EmployeesCollection(await _service.GetEmployeesAsync(
                    text,
                    EmployeeSelectionTypeEnum.Attendance));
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
                // The picked date is moved to the device's local offset, so its time of day used
                // below is local.
                var date = Date.Value.ToLocalTime();

                // The template is requested for the same instant expressed in UTC.
                var overTimeRequest = await _service.GetViewModelAsync<OvertimeModel>(date.ToUniversalTime());
                // The local date is taken from the template timestamp and the selected date's
                // local time of day is added, then converted back to UTC. From and To are
                // written to the request here.
                overTimeRequest.Timestamp = overTimeRequest.Timestamp.ToLocalTime().Date.Add(date.TimeOfDay).ToUniversalTime();
                // From and To are copied as picked; TotalTime is not sent.
                overTimeRequest.From = From;
                overTimeRequest.To = To;
                // The person comes from the picked wrapper's Entity. The request is sent only
                // after every field is set, and the form is not cleared afterwards.
                overTimeRequest.PersonId = AssignedEmployeeWrapper.Entity.PersonID;
                overTimeRequest.Description = Description;
                await _service.NewRequestAsync(overTimeRequest);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user.
                this.Log().Error(ex, ex.Message);
                await HandleException(ex);
            }
            finally
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Description must contain a non-whitespace character, and the other four values need only
        /// be non-null. CanAssignOvertime and ShiftSchedule play no part.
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
