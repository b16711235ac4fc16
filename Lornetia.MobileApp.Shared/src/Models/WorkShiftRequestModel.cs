/*
 * Form data for requesting a work shift over a date range, with localized labels and
 * required-field messages taken from AppResources.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public class WorkShiftRequestModel : BaseModel
{
    /// <summary>
    /// Required rejects null, empty or whitespace-only strings by default.
    /// </summary>
    [Required(ErrorMessageResourceType = typeof(Resx.AppResources), ErrorMessageResourceName = "Validation_Required")]
    [Display(Name = "WorkShift", ResourceType = typeof(Resx.AppResources))]
    public string WorkShiftId { get; set; }

    private string _workShift;

    /// <summary>
    /// DateTime is a value type, so an unset From is DateTime.MinValue rather than null; To behaves
    /// the same.
    /// </summary>
    [Display(Name = "From", ResourceType = typeof(Resx.AppResources))]
    [Required(ErrorMessageResourceType = typeof(Resx.AppResources), ErrorMessageResourceName = "Validation_Required")]
    public DateTime From { get; set; }

    private DateTime _from;

    [Display(Name = "To", ResourceType = typeof(Resx.AppResources))]
    [Required(ErrorMessageResourceType = typeof(Resx.AppResources), ErrorMessageResourceName = "Validation_Required")]
    public DateTime To { get; set; }

    private DateTime _to;

    [Display(Name = "Employee", ResourceType = typeof(Resx.AppResources))]
    public string EmployeeId { get; set; }

    private string _employeeId;
}
