/*
 * Disciplinary actions for a violation, from Warning (0) through PromotionOrIncrementDeprivation
 * (4), each with a localized label; Warning is 0, so an unset value reads as a warning. Deduction
 * uses the Salary_Deduction key.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public enum ViolationActionType
{
    [Display(Name = "Warning", ResourceType = typeof(Resx.AppResources))]
    Warning = 0,

    [Display(Name = "Salary_Deduction", ResourceType = typeof(Resx.AppResources))]
    Deduction = 1,

    [Display(Name = "TerminationWithoutReward", ResourceType = typeof(Resx.AppResources))]
    TerminationWithoutReward = 2,

    [Display(Name = "TerminationWithReward", ResourceType = typeof(Resx.AppResources))]
    TerminationWithReward = 3,

    [Display(Name = "PromotionOrIncrementDeprivation", ResourceType = typeof(Resx.AppResources))]
    PromotionOrIncrementDeprivation = 4
}
