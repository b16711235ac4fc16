/*
 * Carries the fields of a leave request form, with DataAnnotations attributes that check the
 * required ones and give each field a label looked up by name in AppResources. The leave type and
 * both dates must be present. The salary-advance, visa, note, replacement and employee fields are
 * optional.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class LeaveRequestModel : BaseModel
    {
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings by default, so an unselected
        /// leave type fails with the Validation_Required message.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        [Display(Name = nameof(Resx.AppResources.LeaveType), ResourceType = typeof(Resx.AppResources))]
        public string LeaveTypeId { set; get; }

        /// <summary>
        /// This is nullable so that a date left untouched stays null and fails Required. A
        /// non-nullable DateTime always holds a value, so it would always pass.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        [Display(Name = nameof(Resx.AppResources.From), ResourceType = typeof(Resx.AppResources))]
        public DateTime? StartDate { set; get; }

        /// <summary>
        /// It is checked the same way as StartDate. The attributes here set no order between the
        /// two dates.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(Resx.AppResources.Validation_Required), ErrorMessageResourceType = typeof(Resx.AppResources))]
        [Display(Name = nameof(Resx.AppResources.To), ResourceType = typeof(Resx.AppResources))]
        public DateTime? EndDate { set; get; }

        [Display(Name = nameof(Resx.AppResources.IsRequestAdvancedSalary), ResourceType = typeof(Resx.AppResources))]
        public bool IsRequestAdvancedSalary { set; get; }

        [Display(Name = nameof(Resx.AppResources.ExitAndReturnVisa), ResourceType = typeof(Resx.AppResources))]
        public bool ExitAndReturnVisa { set; get; }

        [Display(Name = nameof(Resx.AppResources.Notes), ResourceType = typeof(Resx.AppResources))]
        public string Note { set; get; }

        [Display(Name = nameof(Resx.AppResources.ExitEntryVisa_Type), ResourceType = typeof(Resx.AppResources))]
        public ExitEntryVisaType ExitEntryVisaType { set; get; }

        [Display(Name = nameof(Resx.AppResources.ExitEntryVisa_Duration), ResourceType = typeof(Resx.AppResources))]
        public ExitEntryVisaDuration ExitEntryVisaDuration { set; get; }

        [Display(Name = nameof(Resx.AppResources.NameReplacementEmployee), ResourceType = typeof(Resx.AppResources))]
        public string ReplacementEmployeeId { set; get; }

        [Display(Name = nameof(Resx.AppResources.Employee), ResourceType = typeof(Resx.AppResources))]
        public string EmployeeId { set; get; }
    }
}
