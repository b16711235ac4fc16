/*
 * Collects a last working day and a note for a resignation and sends them as one model through the
 * injected service. The submit command is built on first read of SubmitCommand and reused after
 * that. It awaits ValidateAsync first and returns without sending anything when that fails.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.ViewModels;

public class ResignationViewModel(IEssService service) : BaseViewModel
{
    private readonly IEssService _service = service;

    private IAsyncRelayCommand _submitCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand ??= new AsyncRelayCommand(SubmitAsync);

    private DateTimeOffset? _date;

    [Display(Name = nameof(AppResources.LastWorkingDay), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        get => _date;
        set => SetProperty(ref _date, value);
    }

    private string? _note;

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]

    public string? Note
    {
        get => _note;
        set => SetProperty(ref _note, value);
    }

    private async Task SubmitAsync()
    {
        if (!await ValidateAsync())
            return;
        // _date.Value assumes validation has already turned down an empty Date. DateTime drops the
        // offset and keeps the picked day and clock time as they are.
        await SendAsync(() => _service.RequestResignation(new ResignationModel { Date = _date.Value.DateTime, Note = _note }));
    }
}
