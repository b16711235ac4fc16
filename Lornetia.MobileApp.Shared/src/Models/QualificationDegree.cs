/*
 * Education levels with localized labels, numbered 1 to 6 in rising order from MidSchool to Phd,
 * so numeric comparison orders the degrees. No member has 0, so a default-initialized value
 * matches none of them.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public enum QualificationDegree
    {
        [Display(Name = "Qualification_MidSchool", ResourceType = typeof(Resx.AppResources))]
        MidSchool = 1,
        [Display(Name = "Qualification_HighSchool", ResourceType = typeof(Resx.AppResources))]
        HighSchool = 2,
        [Display(Name = "Qualification_Diploma", ResourceType = typeof(Resx.AppResources))]
        Diploma = 3,
        [Display(Name = "Qualification_Bachelor", ResourceType = typeof(Resx.AppResources))]
        Bachelor = 4,
        [Display(Name = "Qualification_Master", ResourceType = typeof(Resx.AppResources))]
        Master = 5,
        [Display(Name = "Qualification_Phd", ResourceType = typeof(Resx.AppResources))]
        Phd = 6
    }
}
