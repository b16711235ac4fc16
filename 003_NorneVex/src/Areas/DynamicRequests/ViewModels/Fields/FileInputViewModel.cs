using Microsoft.Extensions.Primitives;
using System.ComponentModel.DataAnnotations;
using Windows.Storage;

namespace NorneVex.Areas.DynamicRequests.ViewModels.Fields;

/// <summary>
/// Holds one file for upload; it is also set from a resolved image when the field's Data has a
/// path.
/// </summary>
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

    public FileInputViewModel() : base(null)
    {
    }
}
