using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Request to record an attendance punch that was missed.
    /// </summary>
    public class MissingPunchModel : BaseModel, ITimestamped
    {
        /// <summary>
        /// Required never fails on a non-nullable enum, so an unset value passes as the enum's zero
        /// member.
        /// </summary>
        [Display(Name = nameof(Resx.AppResources.AttendanceRecord_Event), ResourceType = typeof(Resx.AppResources))]
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        public PunchEvent InOutMode { set; get; }

        /// <summary>
        /// Non-nullable DateTime, so Required always passes. An unset value is DateTime.MinValue.
        /// </summary>
        [Display(Name = nameof(Resx.AppResources.Date), ResourceType = typeof(Resx.AppResources))]
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        public DateTime Date { set; get; }

        /// <summary>
        /// TimeSpan defaults to zero (midnight) and also always passes Required.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        [Display(Name = nameof(Resx.AppResources.Time), ResourceType = typeof(Resx.AppResources))]
        public TimeSpan Time { set; get; }

        /// <summary>
        /// Note is the only field here that Required can actually reject, when it is null, empty or
        /// whitespace.
        /// </summary>
        [Display(Name = nameof(Resx.AppResources.Notes), ResourceType = typeof(Resx.AppResources))]
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        public string Note { set; get; }

        [Display(Name = nameof(Resx.AppResources.Employee), ResourceType = typeof(Resx.AppResources))]
        public string EmployeeId { set; get; }

        /// <summary>
        /// The punch's moment in UTC, over the local Date and Time the request carries.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DateTime Timestamp
        {
            get => DateTime.SpecifyKind(Date.Date + Time, DateTimeKind.Local).ToUniversalTime();
            set => (Date, Time) = (DateTime.SpecifyKind(value.ToLocalTime().Date, DateTimeKind.Unspecified), value.ToLocalTime().TimeOfDay);
        }

        /// <summary>
        /// The employee under the name the assign form gives it (EmployeeId).
        /// </summary>
        public string PersonID { set => EmployeeId = value; }

        /// <summary>
        /// The note under the name the assign form gives it (Note).
        /// </summary>
        public string Description { set => Note = value; }

        /// <summary>
        /// The event under the name the assign form gives it (InOutMode).
        /// </summary>
        public PunchEvent PunchEvent { set => InOutMode = value; }
    }
}
