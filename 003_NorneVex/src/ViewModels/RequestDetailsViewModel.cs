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
    public string? Notes { set => Set(ref _notes, value); }

    private readonly IAsyncRelayCommand _submitCommand;

    public bool IsSubmitting { set => Set(ref _isSubmitting, value); }
    public RequestWrapper? Request
    {
        get => field;
        set => RefreshBindable(field = value);
    }

    public IAsyncRelayCommand SubmitCommand => _submitCommand;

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
    private async Task SubmitWithNoteAsync(CancellationToken ct)
    {
        var result = await _service.SubmitAsync(Request!.Request!, _notes!, _activeTrigger!);
        // The pop happens only after the service call returns, so a failed submit leaves the user
        // on this screen and shows no success popup.
        await this.NavigationService.PopAsync(DataContext!.RootView);
        Popup.Success(AppResources.Success_RequestSubmitted);
    }
    private async Task SubmitAsync(CancellationToken ct)
    {
        var result = await _service.SubmitAsync(Request!.Request!, _activeTrigger);
        await this.NavigationService.PopAsync(DataContext!.RootView);
        Popup.Success(AppResources.Success_RequestSubmitted);
    }

}
