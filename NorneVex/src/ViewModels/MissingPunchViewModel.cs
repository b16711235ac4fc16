/*
 * Collects a missing-punch request (date, time, event type and note) from bound properties,
 * validates them against their data-annotation attributes and sends them through the injected
 * service. The constructor creates the PunchEventTypes collection the event is picked from.
 * SubmitCommand runs OnSubmitCommand, which builds a MissingPunchModel only when validation
 * reports no errors and passes it to SendAsync. Once IsSuccess is set, it calls
 * ResetMissingPunchData.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;
public partial class MissingPunchViewModel : BaseViewModel
{
    readonly IEssService _service;

    #region Private fiekds
    DateTimeOffset? _date;
    TimeSpan? _time;
    string _notes;
    PunchEventWrapper _selectedPunchEvent;
    /// <summary>
    /// Holds the choices for SelectedPunchEvent and carries no validation attributes of its own.
    /// </summary>
    PunchEventCollection _punchEventTypes;
    #endregion

    #region Properties
    public IAsyncRelayCommand SubmitCommand { get; }

    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        get => _date;
        // The result of SetPropertyAndNotifyOnCompletion is discarded, so the setter returns
        // without waiting on it.
        set => _ = SetPropertyAndNotifyOnCompletion(ref _date, value);
    }

    [Display(Name = nameof(AppResources.Time), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? Time
    {
        get => _time;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _time, value);
    }

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Note
    {
        get => _notes;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _notes, value);
    }


    [Display(Name = nameof(AppResources.AttendanceRecord_Event), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public PunchEventWrapper SelectedPunchEvent
    {
        get => _selectedPunchEvent;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _selectedPunchEvent, value);
    }

    public PunchEventCollection PunchEventTypes
    {
        get => _punchEventTypes;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _punchEventTypes, value);
    }
    #endregion

    #region Constructor
    public MissingPunchViewModel(IEssService service)
    {
        _service = service;
        SubmitCommand = new AsyncRelayCommand(OnSubmitCommand);
        // Created here, before any submit, so the event choices have a collection to live in from
        // the start.
        PunchEventTypes = new PunchEventCollection();
    }
    #endregion

    #region Method
    private async Task OnSubmitCommand()
    {
        // Every property must pass, because the Value reads below and the SelectedPunchEvent read
        // throw when a value is null.
        ValidateAllProperties();

        if (!HasErrors)
        {
            // Date and Time go to the model as separate values, with DateTime dropping the date's
            // offset, and InOutMode takes the chosen event's PunchEventId instead of the wrapper
            // itself.
            MissingPunchModel model = new()
            {
                Date = Date.Value.DateTime,
                Time = Time.Value,
                InOutMode = SelectedPunchEvent.PunchEventId,
                Note = Note,
            };
            await SendAsync(() => _service.RequestMissingPunch(model));

            // Only a sent request clears the form; a failure keeps the input.
            if (IsSuccess)
            {
                ResetMissingPunchData();
            }
        }
    }

    private void ResetMissingPunchData()
    {
        // Validation errors are cleared first, then the four input properties, including the
        // picked event, go back to null, while PunchEventTypes is kept for the next entry.
        ResetErrors();
        Time = null;
        Date = null;
        SelectedPunchEvent = null;
        Note = null;
    }
    #endregion
}
