/*
 * Exit-entry visa lengths with localized labels from AppResources. Each stored number is one less
 * than the months it names: TwoMonths is 1 and SixMonths is 5, so months = value + 1.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public enum ExitEntryVisaDuration
{
    [Display(Name = "ExitEntryVisa_2Months", ResourceType = typeof(Resx.AppResources))]
    TwoMonths = 1,
    [Display(Name = "ExitEntryVisa_3Months", ResourceType = typeof(Resx.AppResources))]
    ThreeMonths = 2,
    [Display(Name = "ExitEntryVisa_4Months", ResourceType = typeof(Resx.AppResources))]
    FourMonths = 3,
    [Display(Name = "ExitEntryVisa_5Months", ResourceType = typeof(Resx.AppResources))]
    FiveMonths = 4,
    [Display(Name = "ExitEntryVisa_6Months", ResourceType = typeof(Resx.AppResources))]
    SixMonths = 5
}
