/*
 * Holds the file chosen for a file field as a StorageFile; on submit the form reads it into a
 * media model instead of sending text. Picking runs through SelectFileCommand, and a failure while
 * picking is shown as an alert titled with the field's label.
 */
using NorneVex.Helpers.Commands;
using System.ComponentModel.DataAnnotations;
using Windows.Storage;
using Windows.Storage.Pickers;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

public class FileInputViewModel : DynamicFieldBaseViewModel
{
    private StorageFile _value;
    public StorageFile Value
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

    public IAsyncRelayCommand SelectFileCommand { get; }

    public FileInputViewModel() : base(null)
    {
        SelectFileCommand = new AsyncRelayCommand(SelectFileAsync);
    }

    public override IEnumerable<ValidationResult> Validate()
    {
        if (IsRequired is true && _value is null)
        {
            yield return new ValidationResult($"{Question} is required");
        }
    }

    /// <summary>
    /// Opens the system file picker; a cancelled pick keeps the file chosen before.
    /// </summary>
    private async Task SelectFileAsync()
    {
        try
        {
            var picker = new FileOpenPicker();
            // The single "*" entry lets every file type through.
            picker.FileTypeFilter.Add("*");
            Value = await picker.PickSingleFileAsync() ?? Value;
        }
        catch (Exception e)
        {
            // The exception text is kept in ErrorMessage and shown; the file chosen before stays.
            ErrorMessage = e.Message;
            await NavigationService.ShowAlert(Label, e.Message, Controls.AlertType.Danger);
        }
    }
}
