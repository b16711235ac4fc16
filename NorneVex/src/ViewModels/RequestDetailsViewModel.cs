using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Controls;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;
/// <summary>
/// View model for reviewing a single workflow request and submitting it, with or without a note,
/// under the active trigger.
/// </summary>
public class RequestDetailsViewModel : BaseViewModel
{
    private readonly IRequestService _service;

    private bool _isSubmitting;
    private RequestTriggerModel _activeTrigger;

    private string? _notes;
    public string? Notes { get => _notes; set => SetProperty(ref _notes, value); }

    private readonly IAsyncRelayCommand _submitCommand;

    public bool IsSubmitting { set => Set(ref _isSubmitting, value); }

    /// <summary>
    /// Setting it makes the request's first action the active trigger.
    /// </summary>
    public RequestWrapper? Request
    {
        get => field;
        set
        {
            field = value;
            OnPropertyChanged();
            ActiveTrigger = value?.Model.Triggers?.FirstOrDefault();
        }
    }

    public IAsyncRelayCommand SubmitCommand => _submitCommand;

    /// <summary>
    /// The action the submit takes, one of the request's triggers (a manager approves or rejects).
    /// </summary>
    public RequestTriggerModel ActiveTrigger { get => _activeTrigger; set => SetProperty(ref _activeTrigger, value); }

    public RequestDetailsViewModel(IRequestService service)
    {
        this._submitCommand = new AsyncRelayCommand(ct =>
        {
            // An empty or null note takes the plain submit overload, so the service only receives
            // a note when there is text to send.
            return _notes.IsNullOrEmpty() ? SubmitAsync(ct) : SubmitWithNoteAsync(ct);
        });

        _service = service;
    }

    /// <summary>
    /// Shows the request the list opened, as the server has it now.
    /// </summary>
    public override async Task OnLoadedAsync()
    {
        if (NavigationData is RequestWrapper opened)
            await ProcessAndDoSafeAsync(async () => Request = new RequestWrapper(await _service.GetById(opened.Model.Id, opened.Model.RequestType.ToString())));
    }

    private async Task SubmitWithNoteAsync(CancellationToken ct)
    {
        _activeTrigger.Note = _notes;
        await SubmitAsync(ct);
    }
    private async Task SubmitAsync(CancellationToken ct)
    {
        IsSubmitting = true;
        await ProcessAndDoSafeAsync(() => _service.Fire(_activeTrigger));
        IsSubmitting = false;
        // The pop happens only after the service call succeeds, so a failed submit leaves the user
        // on this screen and shows no success popup.
        if (!IsSuccess) return;
        await this.NavigationService.GoBack();
        await this.NavigationService.ShowAlert(AppResources.OperationSuccess, AlertType.Success);
    }

}
