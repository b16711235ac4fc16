/*
 * Holds a request that names an employee, a note, a job title id, a minimum education level and a
 * minimum number of years of experience. All five are required, and the labels and messages come
 * from AppResources.
 */
using Lornetia.MobileApp.Shared.Resx;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class JobRequestionRequestModel : BaseModel
    {
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string EmployeeId { get; set; }

        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Note { get; set; }

        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.JobTitle), ResourceType = typeof(AppResources))]
        public string JobTitleId { get; set; }

        /// <summary>
        /// Nullable so that an unpicked degree stays null and Required reports it; a plain enum
        /// would default to its zero value and pass.
        /// </summary>
        [Display(Name = nameof(AppResources.QualificationDegree), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public QualificationDegree? MinimumEducationLevel { get; set; }

        /// <summary>
        /// Nullable for the same reason: a plain double would default to 0 and pass unseen. An
        /// entered 0 is not null, so it still validates.
        /// </summary>
        [Display(Name = nameof(AppResources.MinimumYearsOfExperience), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public double? MinimumYearsOfExperience { get; set; }
    }
}
