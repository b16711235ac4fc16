/*
 * Backs a time-of-day answer and flags a required field while no time has been chosen.
 */
using System.ComponentModel.DataAnnotations;

using Lornetia.MobileApp.Shared.Models;
using NorneVex.Areas.DynamicRequests.Models;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class TimeViewModel(FieldDynamicModel input) : DynamicFieldBaseViewModel(input)
{
    private TimeSpan? value;
    public TimeSpan? Value { get => this.value; set => SetProperty(ref this.value, value); }

    public override IEnumerable<ValidationResult> Validate()
    {
        // Only null fails; TimeSpan.Zero, midnight, counts as answered.
        if (IsRequired is true && this.value is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
