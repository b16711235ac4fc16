using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;

/// <summary>
/// Salary letter form in Arabic and/or English.
/// </summary>
public class SalaryLetterViewModel(IEssService service, IServiceProvider provider)
    : BaseViewModel
{
    private readonly IEssService _service = service;
    private readonly IAsyncRelayCommand _submitCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand;



    private string? _toArabic;
    /// <summary>
    /// Both recipient fields carry Required regardless of the InArabic and InEnglish flags, so
    /// validation asks for each one even when only one language is chosen.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DirectedTo), ResourceType = typeof(AppResources))]
    public string? ToArabic
    {
        set => Set(ref _toArabic, value);
    }

    private string? _toEnglish;
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DirectedToEnglish), ResourceType = typeof(AppResources))]
    public string? ToEnglish
    {
        set => Set(ref _toEnglish, value);
    }


    /// <summary>
    /// The language flags have no Required attribute; a bool always has a value, so Required would
    /// never fail on them.
    /// </summary>
    private bool _inArabic;
    [Display(Name = nameof(AppResources.InArabic), ResourceType = typeof(AppResources))]
    public bool InArabic
    {
        set => Set(ref _inArabic, value);
    }

    private bool _inEnglish;
    [Display(Name = nameof(AppResources.InEnglish), ResourceType = typeof(AppResources))]
    public bool InEnglish
    {
        set => Set(ref _inEnglish, value);
    }

    private string _justification;
    [Display(Name = nameof(AppResources.Justification), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    public string Justiciation
    {
        set => Set(ref _justification, value);
    }
}
