/*
 * Gathers a salary letter request and sends it as one model through the injected service. The
 * request holds addressee text in two languages, flags for which languages the letter is in, and a
 * justification. Each property writes straight into its backing field, and the submit reads those
 * fields rather than the properties. The command is created on first read of SubmitCommand, and a
 * failed ValidateAsync ends the submit before anything is sent.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.ViewModels;

public class SalaryLetterViewModel(IEssService service, IServiceProvider provider)
    : BaseViewModel
{
    private readonly IEssService _service = service;
    private IAsyncRelayCommand _submitCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand ??= new AsyncRelayCommand(SubmitAsync);



    /// <summary>
    /// Both addressee texts carry a Required mark whatever the language flags below are set to.
    /// </summary>
    private string? _toArabic;
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DirectedTo), ResourceType = typeof(AppResources))]
    public string? ToArabic
    {
        get => _toArabic;
        set => SetProperty(ref _toArabic, value);
    }

    private string? _toEnglish;
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DirectedToEnglish), ResourceType = typeof(AppResources))]
    public string? ToEnglish
    {
        get => _toEnglish;
        set => SetProperty(ref _toEnglish, value);
    }


    /// <summary>
    /// The two language flags have no Required mark and are sent as they stand, so both may be
    /// false or both true.
    /// </summary>
    private bool _inArabic;
    [Display(Name = nameof(AppResources.InArabic), ResourceType = typeof(AppResources))]
    public bool InArabic
    {
        get => _inArabic;
        set => SetProperty(ref _inArabic, value);
    }

    private bool _inEnglish;
    [Display(Name = nameof(AppResources.InEnglish), ResourceType = typeof(AppResources))]
    public bool InEnglish
    {
        get => _inEnglish;
        set => SetProperty(ref _inEnglish, value);
    }

    private string _justification;
    [Display(Name = nameof(AppResources.Justification), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    public string Justiciation
    {
        get => _justification;
        set => SetProperty(ref _justification, value);
    }

    private async Task SubmitAsync()
    {
        if (!await ValidateAsync())
            return;
        // The model copies the backing fields one to one. _toArabic goes to DirectedTo, and
        // _justification, which the Justiciation property sets, goes to Justification.
        await SendAsync(() => _service.RequestSalaryLetter(new SalaryLetterModel
        {
            DirectedTo = _toArabic,
            DirectedToEnglish = _toEnglish,
            IsInArabic = _inArabic,
            IsInEnglish = _inEnglish,
            Justification = _justification,
        }));
    }
}
