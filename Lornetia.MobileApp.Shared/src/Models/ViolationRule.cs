/*
 * Categories of attendance violation with localized labels. Absent and Other reuse the
 * AttendanceStatus_Absent and ContactRelationType_Other keys, so editing those strings changes
 * these labels too.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public enum ViolationRule
    {
        [Display(Name = "Late", ResourceType = typeof(Resx.AppResources))]
        Late = 0,
        [Display(Name = "MissingMinutesOrEarlyCheckout", ResourceType = typeof(Resx.AppResources))]
        MissingMinutesOrEarlyCheckout = 1,
        [Display(Name = "AttendanceStatus_Absent", ResourceType = typeof(Resx.AppResources))]
        Absent = 2,
        [Display(Name = "ContactRelationType_Other", ResourceType = typeof(Resx.AppResources))]
        Other = 3
    }
}
