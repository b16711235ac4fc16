using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Models;
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class ParagraphAreaViewModel(Input input) : DynamicFieldBaseViewModel(input)
{
    private string value = string.Empty;
    public string Value { set => SetProperty(ref this.value, value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        // An empty value counts as missing. The field starts empty, so a required field fails
        // until Value is set. A null IsRequired counts as optional.
        if (IsRequired is true && !this.value.IsNotNullOrEmpty())
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
