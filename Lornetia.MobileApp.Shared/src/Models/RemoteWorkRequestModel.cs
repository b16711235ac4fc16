/*
 * Holds a remote work request for a single date, with an optional note and employee id.
 */
using Lornetia.MobileApp.Shared.Resx;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class RemoteWorkRequestModel:BaseModel
    {
        /// <summary>
        /// Nullable so Required fails when no date was picked. Note and EmployeeId have no Required
        /// attribute and may stay null.
        /// </summary>
        [Display(Name = nameof(AppResources.Date_RemoteWork), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTime? Date { set; get; }
        [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
        public string Note { set; get; }
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { set; get; }
    }
}
