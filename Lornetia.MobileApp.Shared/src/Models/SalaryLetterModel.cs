using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Models.Enums;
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

        /// <summary>
        /// The recipient under the names the assign form gives it, in Arabic (DirectedTo) and English
        /// (DirectedToEnglish).
        /// </summary>
        public string RecipientNameAr { set => DirectedTo = value; }
        public string RecipientNameEn { set => DirectedToEnglish = value; }

        /// <summary>
        /// The justification under the names the assign form gives it for each language (Justification).
        /// </summary>
        public string NoteAr { set => Justification = value; }
        public string NoteEn { set => Justification = value; }

        /// <summary>
        /// The language the assign form picks, by its number (Language): it sets IsInArabic or IsInEnglish.
        /// </summary>
        public int LanguageId { set => (IsInArabic, IsInEnglish) = (value == (int)Language.Arabic, value == (int)Language.English); }

        /// <summary>
        /// Whether the letter states the housing and the transport allowances.
        /// </summary>
        public bool IncludesHousingAllowance { get; set; }
        public bool IncludesTransportAllowance { get; set; }
    }
}
