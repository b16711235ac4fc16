/*
 * Holds a checkbox field's options; the ticked ones, read through SelectedOptions, are what the
 * form sends as comma-joined ids.
 */
using NorneVex.Areas.DynamicRequests.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class OptionCheckboxViewModel : DynamicFieldBaseViewModel
{
    private ObservableCollection<SelectOption> _value;
    /// <summary>
    /// Rebuilt on every read from the IsSelected flags; null while Options is null.
    /// </summary>
    public List<SelectOption> SelectedOptions => Options?.Where(w => w.IsSelected).ToList();
    public ObservableCollection<SelectOption> Options
    {
        get => _value;
        set
        {
            if(_value != value)
            {
                // Assigning null over an existing collection stores an empty one, but before the
                // first assignment Options stays null.
                value ??= [];

                _value = value;
                NotifyPropertyChanged();
            }
        }
    }

    public OptionCheckboxViewModel() : base(null)
    {
    }

    public override IEnumerable<ValidationResult> Validate()
    {
        // Fails when the list is null or nothing is ticked.
        if (IsRequired is true && !(SelectedOptions?.Count > 0))
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }
}
