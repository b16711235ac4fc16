/*
 * Attendance punch direction with localized labels; CheckIn is 0, so an unset value reads as
 * CheckIn.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public enum PunchEvent
    {
        [Display(Name = "AttendanceEvent_CheckIn", ResourceType = typeof(Resx.AppResources))]
        CheckIn = 0,
        [Display(Name = "AttendanceEvent_CheckOut", ResourceType = typeof(Resx.AppResources))]
        CheckOut = 1
    }
}
