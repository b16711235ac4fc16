/*
 * Holds a loan request form. It has a start date, a month count, an amount and a note, all marked
 * Required, plus an optional employee id. Each label is taken from AppResources.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class LoanModel : BaseModel
    {
        [Display(Name = nameof(Resx.AppResources.StartDate), ResourceType = typeof(Resx.AppResources))]
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        public DateTime? StartDate { set; get; }

        /// <summary>
        /// An int is never null, and null is all that Required tests on a value type, so 0 months
        /// passes this attribute.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        [Display(Name = nameof(Resx.AppResources.NumberOfMonths), ResourceType = typeof(Resx.AppResources))]
        public int NumberOfMonths { set; get; }

        /// <summary>
        /// As with NumberOfMonths, a decimal amount of 0 passes Required. Only the nullable
        /// StartDate and the string Note can fail it.
        /// </summary>
        [Display(Name = nameof(Resx.AppResources.SalaryPenalty_Amount), ResourceType = typeof(Resx.AppResources))]
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        public decimal Amount { set; get; }

        [Display(Name = nameof(Resx.AppResources.Notes), ResourceType = typeof(Resx.AppResources))]
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        public string Note { set; get; }

        [Display(Name = nameof(Resx.AppResources.Employee), ResourceType = typeof(Resx.AppResources))]
        public string EmployeeId { set; get; }
    }
}
