using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Request to record an attendance punch that was missed.
    /// </summary>
    public class MissingPunchModel : BaseModel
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
    }
}
