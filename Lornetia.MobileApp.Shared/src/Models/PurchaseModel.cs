/*
 * Holds a purchase expense made of a date, a reason, an amount and an attachment, given either as
 * a MediaModel or by id, plus an optional employee id.
 */
using Lornetia.MobileApp.Shared.Resx;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class PurchaseModel : BaseModel
    {
        /// <summary>
        /// Date and Amount are nullable so Required can reject a value that was never entered,
        /// because a non-nullable type always has one.
        /// </summary>
        [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public DateTime? Date { set; get; }
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        [Display(Name = nameof(AppResources.PurchaseReason), ResourceType = typeof(AppResources))]
        public string PurchaseReason { set; get; }
        [Display(Name = nameof(AppResources.SalaryPenalty_Amount), ResourceType = typeof(AppResources))]
        [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
        public decimal? Amount { set; get; }

        /// <summary>
        /// Attachment and AttachmentId carry no validation, so a purchase may have neither.
        /// </summary>
        public MediaModel Attachment { set; get; }
        public string AttachmentId { set; get; }
        [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
        public string EmployeeId { set; get; }
    }
}
