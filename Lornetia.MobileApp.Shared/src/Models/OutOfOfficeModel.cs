/*
 * Holds an out-of-office entry: a date, a from/to time pair, a description and an optional
 * employee id. Its validation attributes take their labels and error texts from AppResources by
 * key. TotalTime is computed from the time pair and is not stored.
 */
using Lornetia.MobileApp.Shared.Resx;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class OutOfOfficeModel : BaseModel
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
        public TimeSpan TotalTime
        {
            get
            {
                // Starts at zero, so the property returns TimeSpan.Zero while either end is unset.
                TimeSpan diff = new TimeSpan();
                if (From != null && To != null)
                {
                   // Subtracts as is, so 09:00 to 17:30 gives 8:30, and 09:00 to 08:00 gives minus
                   // one hour.
                   diff = To.Value.Subtract(From.Value);
                }

                return diff;
            }
        }
        [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Description { set; get; }
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { set; get; }
    }
}
