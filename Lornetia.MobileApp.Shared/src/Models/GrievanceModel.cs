/*
 * Holds a grievance: the target department id, a subject and a description, which are all
 * required, plus an optional employee id and destination.
 */
using Lornetia.MobileApp.Shared.Resx;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class GrievanceModel : BaseModel
    {
        /// <summary>
        /// Required rejects null, empty or whitespace-only text, so a department must be picked
        /// before the grievance passes validation.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.Department_Name), ResourceType = typeof(AppResources))]
        public string DepartmentId { get; set; }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.Subject), ResourceType = typeof(AppResources))]
        public string Subject { get; set; }

        [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Description { get; set; }

        /// <summary>
        /// Not required, so a grievance with no employee id still validates.
        /// </summary>
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { get; set; }

        /// <summary>
        /// Where a grievance filed for an employee is directed (none when 0).
        /// </summary>
        public GrievanceDestination DirectedTo { get; set; }
    }
}
