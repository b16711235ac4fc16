/*
 * Display record of one violation. Each shown property carries a Display attribute that resolves
 * its caption from AppResources, so a form or detail view can show localized labels. EffectiveDate
 * and both deduction fields are held as strings, while ActionType and Status each sit beside a
 * LocaleString text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models;

public class ViolationModel
{
    public string Id { get; set; }

    private string _id;

    /// <summary>
    /// Nullable, so a violation may carry no date.
    /// </summary>
    [Display(Name = "Date", ResourceType = typeof(Resx.AppResources))]
    public DateTime? Date { get; set; }

    private DateTime? _date;

    [Display(Name = "SalaryPenalty_EffectiveDate", ResourceType = typeof(Resx.AppResources))]
    public string EffectiveDate { get; set; }

    private string _effectiveDate;

    [Display(Name = "Occurences", ResourceType = typeof(Resx.AppResources))]
    public int RepetitionCount { get; set; }

    private int _repetitionCount;

    [Display(Name = "Action", ResourceType = typeof(Resx.AppResources))]
    public LocaleString ActionTypeText { get; set; }

    public ViolationActionType ActionType { get; set; }

    private ViolationActionType _actionType;
    private LocaleString _actionTypeText;

    [Display(Name = "Violation", ResourceType = typeof(Resx.AppResources))]
    public LocaleString ViolationType { get; set; }

    private LocaleString _violationType;

    [Display(Name = "Status", ResourceType = typeof(Resx.AppResources))]
    public LocaleString StatusText { get; set; }

    /// <summary>
    /// Shares the Status label with StatusText, so both render under the same caption.
    /// </summary>
    [Display(Name = "Status", ResourceType = typeof(Resx.AppResources))]
    public ViolationStatus Status { get; set; }

    private LocaleString _statusText;
    private ViolationStatus _status;

    [Display(Name = "Deductions", ResourceType = typeof(Resx.AppResources))]
    public string DeductionPercentage { get; set; }

    private string _deductionPercentage;

    [Display(Name = "DeductionAmount", ResourceType = typeof(Resx.AppResources))]
    public string DeductionAmount { get; set; }

    private string _deductionAmount;

    [Display(Name = "Notes", ResourceType = typeof(Resx.AppResources))]
    public string Notes { get; set; }

    private string _notes;
    /// <summary>
    /// Items has no Display attribute, so label-driven views get no caption for it.
    /// </summary>
    public Dictionary<string, string> Items { get; set; }

    private Dictionary<string, string> _items;
}
