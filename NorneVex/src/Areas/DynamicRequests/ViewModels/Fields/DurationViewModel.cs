/*
 * Keeps a duration answer and lets the user pick it from a fixed list of quarter-hour steps; a
 * required field with no pick fails validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using NorneVex.Helpers.Commands;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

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

    public IAsyncRelayCommand SelectDurationCommand { get; }

    public DurationViewModel() : base(null)
    {
        SelectDurationCommand = new AsyncRelayCommand(SelectDurationAsync);
    }

    /// <summary>
    /// Offers the durations in quarter hours up to a day; a cancelled pick keeps the value.
    /// </summary>
    private async Task SelectDurationAsync()
    {
        // Range(1, 96) times 15 minutes runs from 15 minutes up to 1440 minutes, one full day; the
        // current Value is handed to the picker along with the list.
        Value = (TimeSpan?)await NavigationService.ShowPicker(Enumerable.Range(1, 96).Select(i => TimeSpan.FromMinutes(15 * i)).ToList(), Value);
    }

    public override IEnumerable<ValidationResult> Validate()
    {
        // A required field with nothing picked yields one failure named after the question.
        if (IsRequired is true && _value is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
