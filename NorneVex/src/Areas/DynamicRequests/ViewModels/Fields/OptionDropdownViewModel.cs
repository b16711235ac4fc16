/*
 * Backs a dropdown question by storing the chosen option in its own field, separate from Options.
 * Validate reports the question as required while nothing is chosen.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Models;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class OptionDropdownViewModel(FieldDynamicModel input) : DynamicFieldBaseViewModel(input)
{
    /// <summary>
    /// Starts as null. Replacing Options leaves it unchanged, so it can still point to an option
    /// that is no longer in the list.
    /// </summary>
    private SelectOption? selectedOption;
    private ObservableCollection<SelectOption> options = [];
    public SelectOption? SelectedOption { get => selectedOption; set => SetProperty(ref selectedOption, value); }

    public ObservableCollection<SelectOption> Options { get => options; set => SetProperty(ref options, value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        // A null IsRequired counts as optional.
        if (IsRequired is true && selectedOption is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
