/*
 * Backs a radio-style choice among SelectOption items and reports a required-field error when none
 * of them is marked selected.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Models;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class OptionRadioViewModel(FieldDynamicModel input) : DynamicFieldBaseViewModel(input)
{
    private ObservableCollection<SelectOption> options = [];

    /// <summary>
    /// Recomputed on every read: the first option in collection order whose IsSelected is true, so
    /// several flagged options resolve to the earliest and none gives null.
    /// </summary>
    public SelectOption? SelectedOption => options.FirstOrDefault(option => option.IsSelected);
    public ObservableCollection<SelectOption> Options { get => options; set => SetProperty(ref options, value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        if (IsRequired is true && SelectedOption is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
