/*
 * Holds a per diem request: a country, a from/to date range and a note, all marked required.
 * Labels and error texts are looked up in AppResources by key. EmployeeId has no Required
 * attribute, so it may stay empty.
 */
using Lornetia.MobileApp.Shared.Resx;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class PerdiemModel : BaseModel
    {
        [Display(Name = nameof(AppResources.Country), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string CountryId { set; get; }
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.FromDate), ResourceType = typeof(AppResources))]
        public DateTime From { set; get; }
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.ToDate), ResourceType = typeof(AppResources))]
        public DateTime To { set; get; }
        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only text, because
        /// AllowEmptyStrings is left false.
        /// </summary>
        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public string Note { set; get; }
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { set; get; }
    }
}
