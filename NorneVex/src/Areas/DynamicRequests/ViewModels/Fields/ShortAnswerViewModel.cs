/*
 * Backs a single-line text answer that starts as an empty string and fails validation only when
 * required and still empty.
 */
using System.ComponentModel.DataAnnotations;

using NorneVex.Areas.DynamicRequests.Models;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class ShortAnswerViewModel(FieldDynamicModel input) : DynamicFieldBaseViewModel(input)
{
    private string value = string.Empty;
    public string Value { get => this.value; set => SetProperty(ref this.value, value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        // Whitespace such as " " counts as an answer, since only null or empty is rejected.
        if (IsRequired is true && string.IsNullOrEmpty(this.value))
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
