/*
 * Collects a leave change request: a work shift, a day off, a work day, an optional note and the
 * employee. Every setter passes the new value and its backing field by reference to the inherited
 * SetValue. DataAnnotations attributes supply localized labels and required-field messages from
 * AppResources.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    public class ChangeLeaveRequestModel : BaseModel
    {
        #region Fields

        private string _workshiftId;
        private DateTime _dayOff;
        private DateTime _workDay;
        private string _note;
        private string _employeeId;

        #endregion
        /// <summary>
        /// employee id related to leave request
        /// .
        /// </summary>
        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        public string EmployeeId
        {
            get => _employeeId;
            set => SetValue(value, ref _employeeId);
        }

        /// <summary>
        /// [Required] on a string fails for null, empty or whitespace-only input, so a blank shift
        /// id is rejected with the Validation_Required message.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "WorkShift", ResourceType = typeof(AppResources))]
        public string WorkshiftId
        {
            get => _workshiftId;
            set => SetValue(value, ref _workshiftId);
        }
        /// <summary>
        /// DateTime is a value type, so [Required] only checks for null. It accepts an unassigned
        /// default(DateTime) here and on WorkDay.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "DayOff", ResourceType = typeof(AppResources))]
        public DateTime DayOff
        {
            get => _dayOff;
            set => SetValue(value, ref _dayOff);
        }

        [Display(Name = "Workshift_WorkDay", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        public DateTime WorkDay
        {
            get => _workDay;
            set => SetValue(value, ref _workDay);
        }

        [Display(Name = "Notes", ResourceType = typeof(AppResources))]
        public string Note
        {
            get => _note;
            set => SetValue(value, ref _note);
        }
    }
}
