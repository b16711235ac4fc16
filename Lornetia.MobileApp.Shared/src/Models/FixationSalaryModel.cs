/*
 * Holds the notes and the employee id for a salary fixation request, with labels and messages from
 * AppResources.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace Lornetia.MobileApp.Shared.Models
{
    public class FixationSalaryModel : BaseModel
    {
        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Notes { get; set; }
                
        /// <summary>
        /// Has no Required, so a null or empty employee id still passes validation.
        /// </summary>
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { get; set; }
    }
}
