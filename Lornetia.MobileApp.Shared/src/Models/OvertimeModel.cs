/*
 * Carries an overtime request with the same date, time-pair, description and employee fields as
 * out-of-office entries. It adds a settable TotalHours that is stored as given and not computed
 * here. It implements ITimestamped by mapping the local Date to and from UTC. It also offers
 * PersonId as a write-only alias that assigns EmployeeId.
 */
using Lornetia.MobileApp.Shared.Resx;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class OvertimeModel : BaseModel, ITimestamped
    {
        [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTime Date { set; get; }
        [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? From { set; get; }
        [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public TimeSpan? To { set; get; }
        [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Description { set; get; }
        /// <summary>
        /// Has no validation attributes and is not derived from From and To in this class.
        /// </summary>
        public TimeSpan? TotalHours { set; get; }
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { set; get; }

        /// <summary>
        /// The overtime's day in UTC, over the local Date the request carries.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DateTime Timestamp
        {
            // SpecifyKind marks Date as local so that ToUniversalTime shifts it by the local
            // offset. For example, midnight local at UTC+2 becomes 22:00 UTC on the previous day.
            get => DateTime.SpecifyKind(Date, DateTimeKind.Local).ToUniversalTime();
            // Converts back to local time and then drops the kind to Unspecified, matching how
            // Date is kept. ToLocalTime treats a value of Unspecified kind as UTC.
            set => Date = DateTime.SpecifyKind(value.ToLocalTime(), DateTimeKind.Unspecified);
        }

        /// <summary>
        /// The employee under the name the assign form gives it (EmployeeId).
        /// </summary>
        public string PersonId { set => EmployeeId = value; }
    }
}
