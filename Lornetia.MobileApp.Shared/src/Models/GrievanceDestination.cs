/*
 * Where a grievance is sent, Human Resources or Internal Audit, with localized display labels.
 */
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public enum GrievanceDestination
{
    [Display(Name = "HumanResources", ResourceType = typeof(Resx.AppResources))]
    HumanResources = 1,
    [Display(Name = "InternalAudit", ResourceType = typeof(Resx.AppResources))]
    InternalAudit = 2
}
