using System;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

/// <summary>
/// Holds the entered duration; null is left out, and a set value is sent as text plus ticks.
/// </summary>
public class DurationViewModel : DynamicFieldBaseViewModel
{
    private TimeSpan? _value;
    public TimeSpan? Value
    {
        get => _value;
        set
        {
            if (_value != value)
            {
                _value = value;
                NotifyPropertyChanged();
            }
        }
    }

    public DurationViewModel() : base(null)
    {
    }

    public override IEnumerable<ValidationResult> Validate()
    {
        if (IsRequired is true && _value is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
