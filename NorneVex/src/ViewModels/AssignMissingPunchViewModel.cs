/*
 * Lets a user file a missing-punch request for another employee. Two searches fill the Events and
 * Employees lists, and a submit builds a MissingPunchModel from the picked date, time, note, event
 * and employee, then sends it through IEssService. Both searches replace the whole collection
 * object instead of changing it. An empty search text rebuilds the list from the entries already
 * held. Submit first asks the service for a request template and then fills it.
 * ValidateSendRequest, passed to SubmitCommand, decides when submitting is allowed, and OnSubmit
 * reads the form's values without null checks of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using NorneVex.Helpers.Commands;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Models;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.ViewModels
{
    public class AssignMissingPunchViewModel : BaseViewModel
    {
        /// <summary>
        /// Used for every lookup and for sending the request; set once in the constructor.
        /// </summary>
        private readonly IEssService _service;
        private bool _employeeSelected;
        private PunchEventCollection _events;
        private EmployeesCollection _employees;
        public IAsyncRelayCommand SubmitCommand { get; }
        public IAsyncRelayCommand<string> SearchEventCommand { get; }
        public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

        [Display(Name = "Date", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTimeOffset? Date { set; get; }

        [Display(Name = "Time", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? Time { set; get; }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = "Notes", ResourceType = typeof(AppResources))]
        public string Note { set; get; }

        /// <summary>
        /// Events and Employees are the only properties here set through SetProperty; the rest are
        /// plain auto-properties.
        /// </summary>
        public PunchEventCollection Events { set => SetProperty(ref _events, value); get => _events; }
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.AttendanceRecord_Event), ResourceType = typeof(AppResources))]
        public PunchEventWrapper EventWrapper { set; get; }

        public bool EmployeeSelected { set; get; }

        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public EmployeeWrapper AssignedEmployeeWrapper { set; get; }
        public EmployeesCollection Employees { set => SetProperty(ref _employees, value); get => _employees; }

        /// <summary>
        /// The clock the event lists are made with.
        /// </summary>
        private static TimeProvider DateService => TimeProvider.System;

        /// <summary>
        /// Only stores the service and builds the commands; no list is loaded, so Events and
        /// Employees stay null until the first search.
        /// </summary>
        public AssignMissingPunchViewModel(IEssService service)
        {
            _service = service;
            SubmitCommand = new AsyncRelayCommand(OnSubmit, ValidateSendRequest);
            SearchEventCommand = new AsyncRelayCommand<string>(OnSearchEvent);
            SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchEmployee);
        }
        /// <summary>
        /// Empty or null text keeps the current entries, rebuilt into a new collection with the
        /// same clock; other text asks the service for matching punch summaries. Any exception is
        /// logged and swallowed, leaving Events as it was. IsBusy is cleared in finally on every
        /// path, including the early return.
        /// </summary>
        private async Task OnSearchEvent(string text)
        {
            try
            {
                IsBusy = true;
                if (string.IsNullOrEmpty(text))
                {
                    // On the first empty search Events is null, so null is passed as the entries.
                    Events = new PunchEventCollection(DateService, Events?.Events);
                    return;
                }

                Events = new PunchEventCollection(DateService ,await _service.GetPunchSummariesAsync(text));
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

        /// <summary>
        /// Follows the event search pattern, with the query limited to
        /// EmployeeSelectionTypeEnum.Attendance; errors are only logged, not shown to the user.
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
                IsBusy = true;
                // The picked date's local calendar day is taken (the picker also holds the time of
                // day it was set at) and the picked time of day is added to it. For example, 3 March
                // plus 08:30 gives 3 March 08:30 local. Date and Time are dereferenced without
                // checks, so this relies on the can-execute guard.
                var date = Date.Value.ToLocalTime().Date.Add(Time.Value);
                // The template is fetched for the combined moment in UTC; date carries no offset
                // of its own, so ToUniversalTime reads it as local time.
                var request = await _service.GetViewModelAsync<MissingPunchModel>(date.ToUniversalTime());
                // The template's own timestamp decides the local day, and the picked time of day
                // is laid over it: if the template's local day is 3 March and date is 08:30,
                // Timestamp becomes 3 March 08:30 local, stored in UTC.
                request.Timestamp = request.Timestamp.ToLocalTime().Date.Add(date.TimeOfDay).ToUniversalTime();
                request.PersonID = AssignedEmployeeWrapper.Entity.PersonID;
                request.Description = Note;
                request.PunchEvent = EventWrapper.Entity;

                // On success nothing is reset here either, so the form keeps its values.
                await _service.NewRequestAsync(request);


            }
            catch (Exception ex)
            {
                // A failed send is logged and shown; the form keeps its values.
                this.Log().Error(ex, ex.Message);
                await HandleException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// True only when all five inputs are present. Note must hold a non-whitespace character,
        /// so "  " fails, while Date, Time, EventWrapper and AssignedEmployeeWrapper need only be
        /// non-null. The DataAnnotations attributes are not consulted here.
        /// </summary>
        private bool ValidateSendRequest()
        {
            var canSend = false;
            canSend = !string.IsNullOrWhiteSpace(Note)
                && Time.HasValue
                && EventWrapper != null
                && AssignedEmployeeWrapper!=null
                && Date.HasValue
                ;

            return canSend;
        }
    }
}
