/*
 * Carries a benefit disbursement request with the chosen benefit, a note and the employee. Labels
 * and required-field messages come from AppResources.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;
using Newtonsoft.Json;

// ReSharper disable NotResolvedInText

namespace Lornetia.MobileApp.Shared.Models
{
    public class BenefitDisbursementModel : BaseModel
    {
        /// <summary>
        /// EmployeeId has no [Required], so a null employee passes validation. These
        /// auto-properties assign their values directly rather than through the inherited SetValue.
        /// </summary>
        [Display(Name = "Employee", ResourceType = typeof(AppResources))]
        public string EmployeeId { get; set; }


        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "BenefitType", ResourceType = typeof(AppResources))]
        public string BenefitId { get; set; }

        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = "Validation_Required")]
        [Display(Name = "Notes", ResourceType = typeof(AppResources))]
        public string Note { get; set; }

    }
}
