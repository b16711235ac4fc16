/*
 * Review state of a violation with localized labels; Pending is 0, so an unset value reads as
 * pending.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public enum ViolationStatus
{
    [Display(Name = "Pending", ResourceType = typeof(Resx.AppResources))]
    Pending = 0,

    [Display(Name = "Approved", ResourceType = typeof(Resx.AppResources))]
    Approved = 1,

    [Display(Name = "Rejected", ResourceType = typeof(Resx.AppResources))]
    Rejected = 2,

    [Display(Name = "Cancelled", ResourceType = typeof(Resx.AppResources))]
    Cancelled = 3
}
