/*
 * Form model for a travel ticket request. DataAnnotations attributes give each field a localized
 * label from AppResources and mark most fields as required, with a localized message. Departure
 * airport, arrival airport, date, time and note are required. Return date and time are optional,
 * and nothing here ties them to IsRoundTrip.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Shared.Resx;

namespace Lornetia.MobileApp.Shared.Models
{
    public class TravelTicketModel : BaseModel
    {
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.DepartureAirport))]
        public string DepartureId { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.ArrivalAirport))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public string ArrivalId { get; set; }

        /// <summary>
        /// Nullable so that Required can catch a date that was never picked; a non-nullable
        /// DateTime always holds a value and would pass.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Date))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public DateTime? DepartureDate { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Time))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public TimeSpan? DepartureTime { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.ReturnDate))]
        public DateTime? ReturnDate { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.ReturnTime))]
        public TimeSpan? ReturnTime { get; set; }
        public bool IsRoundTrip { get; set; }

        /// <summary>
        /// A bool always holds true or false, so Required passes whichever the user picks.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.IncludeDependants))]
        public bool IncludeDependants { get; set; }

        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Notes))]
        [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
        public string Note { get; set; }
        public bool IsBusinessTrip { get; set; }
        /// <summary>
        /// Has no attributes, so it is not validated; null and empty arrays both pass.
        /// </summary>
        public string[] SelectedDependants { get; set; }
        /// <summary>
        /// Has only a label and no Required, so it may be left null.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.Employee))]
        public string EmployeeId { get; set; }
    }
}
