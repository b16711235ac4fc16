using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class OptionDropdownViewModel(Input input) : DynamicFieldBaseViewModel(input)
{
    private SelectOption? selectedOption;
    private ObservableCollection<SelectOption> options = [];
    public SelectOption? SelectedOption { set => SetProperty(ref selectedOption, value); }

    public ObservableCollection<SelectOption> Options { set => SetProperty(ref options, value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        // A null IsRequired counts as optional. The check reads the backing field because
        // SelectedOption has only a setter.
        if (IsRequired is true && selectedOption is null)
        {
            yield return new ValidationResult($" {Question} is required");
        }
    }
}
