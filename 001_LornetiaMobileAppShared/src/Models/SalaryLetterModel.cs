using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace Lornetia.MobileApp.Shared.Models
{
    public class SalaryLetterModel : BaseModel
    {
        /// <summary>
        /// Both recipient fields are Required, so the letter cannot validate with only one language
        /// filled in, whatever IsInArabic and IsInEnglish say.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.DirectedTo))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public string DirectedTo { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.DirectedToEnglish))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public string DirectedToEnglish { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Justification))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public string Justification { get; set; }
        /// <summary>
        /// The language flags carry no validation attributes, so choosing neither language still
        /// passes.
        /// </summary>
        public bool IsInArabic { get; set; }
        public bool IsInEnglish { get; set; }
        /// <summary>
        /// EmployeeId has a display name but no Required, so it may be null.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Employee))]
        public string EmployeeId { get; set; }
    }
}
