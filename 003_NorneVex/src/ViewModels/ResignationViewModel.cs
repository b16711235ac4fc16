using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;

/// <summary>
/// Resignation form; the last working day and the note are both marked required through data
/// annotations.
/// </summary>
public class ResignationViewModel(IEssService service) : BaseViewModel
{
    private readonly IEssService _service = service;

    private readonly IAsyncRelayCommand _submitCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand;

    private DateTimeOffset? _date;

    /// <summary>
    /// Display and error texts come from the AppResources keys named here, so renaming a resource
    /// key breaks the lookup rather than the build.
    /// </summary>
    [Display(Name = nameof(AppResources.LastWorkingDay), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        set => Set(ref _date, value);
    }

    private string? _note;

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]

    public string? Note
    {
        set => Set(ref _note, value);
    }
}
