/*
 * Keeps a date field's answer, null until picked, and reports it missing only when the field's
 * validation marks it required.
 */
using System.ComponentModel.DataAnnotations;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class DateViewModel : DynamicFieldBaseViewModel
{
    private DateTimeOffset? _value;
    public DateTimeOffset? Value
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

    /// <summary>
    /// No model is passed here; the form assigns Field afterwards, which IsRequired and Question
    /// read.
    /// </summary>
    public DateViewModel() : base(null)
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
