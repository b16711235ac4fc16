/*
 * Single- or multiple-trip exit-entry visa choice, each labelled through an AppResources key.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public enum ExitEntryVisaType
{
    [Display(Name = "ExitEntryVisa_Single", ResourceType = typeof(Resx.AppResources))]
    Single = 1,
    [Display(Name = "ExitEntryVisa_Multipe", ResourceType = typeof(Resx.AppResources))]
    Multiple = 2
}
