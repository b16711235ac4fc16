using System;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace Lornetia.MobileApp.Shared.Models
{
    public class ResignationModel : BaseModel
    {
        /// <summary>
        /// Required on a non-nullable DateTime always passes, because default(DateTime) is a value,
        /// so an unset last working day is not caught.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.LastWorkingDay))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public DateTime Date { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Notes))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public string Note { get; set; }

        /// <summary>
        /// The last working day under the name the assign form gives it (Date).
        /// </summary>
        public DateTime LastWorkingDate { set => Date = value; }

        /// <summary>
        /// The note under the name the assign form gives it (Note).
        /// </summary>
        public string Notes { set => Note = value; }
        /// <summary>
        /// Both language flags may be true or both false; no rule here demands at least one.
        /// </summary>
        public bool IsInArabic { get; set; }
        public bool IsInEnglish { get; set; }
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Employee))]
        public string EmployeeId { get; set; }
    }
}
