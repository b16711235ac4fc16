/*
 * Holds a request to assign a work shift to an employee on a date, together with an IsSetDayOff
 * flag. The employee and shift ids are required, and each setter goes through the inherited
 * SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    public class ChangeWorkshiftModel : BaseModel
    {
        #region Fields

        private string _employeeId;
        private string _workshiftId;
        private DateTime _date;
        private bool _isSetDayOff;

        #endregion

        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        public string EmployeeId
        {
            get => _employeeId;
            set => SetValue(value, ref _employeeId);
        }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "WorkShift", ResourceType = typeof(AppResources))]
        public string WorkshiftId
        {
            get => _workshiftId;
            set => SetValue(value, ref _workshiftId);
        }

        /// <summary>
        /// Date and IsSetDayOff carry no attributes, so validation never looks at them. An unset
        /// Date holds default(DateTime), and the flag defaults to false.
        /// </summary>
        public DateTime Date
        {
            get => _date;
            set => SetValue(value, ref _date);
        }

        public bool IsSetDayOff
        {
            get => _isSetDayOff;
            set => SetValue(value, ref _isSetDayOff);
        }
    }
}
