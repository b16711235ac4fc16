/*
 * Builds a travel ticket request and sends it through the injected service. The request holds two
 * airport picks, a departure and optional return date and time, trip flags, a note and a chosen
 * set of dependants. Each airport pick has its own AirportCollection, refilled by its search
 * command from the typed text. Loading fetches the dependants into a fresh collection, and the
 * checked items become the request's dependant ids. Submitting validates first, using the base
 * rules plus the return fields on a round trip, then joins each date with its time into one value
 * for the model.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;

using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

using NorneVex.Models;
using NorneVex.Models.Collections;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;

public class TravelTicketViewModel : BaseViewModel
{

    private readonly IEssService _service;
    /// <summary>
    /// The commands are created once here and exposed through read-only properties. The two airport
    /// lists are separate instances, so departure and arrival each hold their own SearchString.
    /// </summary>
    public TravelTicketViewModel(IEssService service)
    {
        this._searchDepartureCommand = new AsyncRelayCommand<string?>(this.SearchDepartureAsync);
        this._searchArrivalCommand = new AsyncRelayCommand<string?>(this.SearchArrivalAsync);
        this._submitCommand = new AsyncRelayCommand(this.SubmitAsync);
        _service = service;
        ArrivalAirports = new AirportCollection(service);
        DepartureAirports = new AirportCollection(service);
    }

    private readonly IAsyncRelayCommand<string?> _searchDepartureCommand;
    private readonly IAsyncRelayCommand<string?> _searchArrivalCommand;

    public IAsyncRelayCommand<string?> SearchDepartureCommand => _searchDepartureCommand;
    public IAsyncRelayCommand<string?> SearchArrivalCommand => _searchArrivalCommand;

    /// <summary>
    /// Each list starts empty and keeps its instance; a search refills it.
    /// </summary>
    public AirportCollection ArrivalAirports { get; private set; }
    public AirportCollection DepartureAirports { get; private set; }

    bool _isBusinessTrip;
    bool _includeDependants;
    DateTimeOffset? _returnDate;
    TimeSpan? _returnTime;
    DateTimeOffset? _departureDate;
    bool _isRoundTrip;
    TimeSpan? _departureTime;






    /// <summary>
    /// DepartureAirport and ArrivaleAirport use the field keyword as storage, so the submit reads
    /// them through the properties.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DepartureAirport), ResourceType = typeof(AppResources))]
    public AirportWrapper? DepartureAirport
    {
        get => field;
        set => Set(ref field, value);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.ArrivalAirport), ResourceType = typeof(AppResources))]
    public AirportWrapper? ArrivaleAirport
    {
        get => field;
        set => Set(ref field, value);
    }


    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
         ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? DepartureDate
    {
        get => _departureDate;
        set => Set(ref _departureDate, value);
    }

    [Display(Name = nameof(AppResources.Time), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
    ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? DepartureTime
    {
        get => _departureTime;
        set => Set(ref _departureTime, value);
    }
    /// <summary>
    /// ReturnDate and ReturnTime carry no Required mark because they matter only on a round trip;
    /// Validate adds that check.
    /// </summary>
    [Display(Name = nameof(AppResources.ReturnDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? ReturnDate
    {
        get => _returnDate;
        set => Set(ref _returnDate, value);
    }

    [Display(Name = nameof(AppResources.ReturnTime), ResourceType = typeof(AppResources))]
    public TimeSpan? ReturnTime
    {
        get => _returnTime;
        set => Set(ref _returnTime, value);
    }

    public bool IsRoundTrip
    {
        get => _isRoundTrip;
        set => Set(ref _isRoundTrip, value);
    }

    [Display(Name = nameof(AppResources.IncludeDependants), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
       ErrorMessageResourceType = typeof(AppResources))]
    public bool IncludeDependants
    {
        get => _includeDependants;
        set => Set(ref _includeDependants, value);
    }

    private string? _note;

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
         ErrorMessageResourceType = typeof(AppResources))]

    public string? Note
    {
        get => _note;
        set => Set(ref _note, value);
    }



    public bool IsBusinessTrip
    {
        get => _isBusinessTrip;
        set => Set(ref _isBusinessTrip, value);
    }

    private readonly IAsyncRelayCommand _submitCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand;


    private DependantCollection? _dependants;

    /// <summary>
    /// This stays null until OnLoadedAsync runs, and a submit before then sends null for
    /// SelectedDependants.
    /// </summary>
    public DependantCollection? Dependants
    {
        get => _dependants;
        set => Set(ref _dependants, value);
    }



    /// <summary>
    /// Each load replaces the collection before the fetch, so checks made on an earlier list are
    /// dropped and the new list fills item by item.
    /// </summary>
    public override async Task OnLoadedAsync()
    {
        Dependants = new DependantCollection();
        foreach (var dependant in await _service.GetDependants())
            Dependants.Add(dependant);
    }

    /// <summary>
    /// The base checks run first. A one-way trip skips both added checks, so empty return fields
    /// pass.
    /// </summary>
    public override void Validate()
    {
        base.Validate();
        // A round trip needs its return date and time.
        if (_isRoundTrip && _returnDate is null) AddError(AppResources.Validation_Required, nameof(ReturnDate));
        if (_isRoundTrip && _returnTime is null) AddError(AppResources.Validation_Required, nameof(ReturnTime));
    }

    private Task SearchDepartureAsync(string? text) => SearchAsync(DepartureAirports, text);

    private Task SearchArrivalAsync(string? text) => SearchAsync(ArrivalAirports, text);

    /// <summary>
    /// The airports whose name or code holds the typed text replace the list's earlier matches.
    /// </summary>
    private static Task SearchAsync(AirportCollection airports, string? text)
    {
        // The text is stored on the collection before its refresh runs. The returned task finishes
        // when the refresh command's execution does, and a null text is passed on as is.
        airports.SearchString = text;
        return airports.RefreshCommand.ExecuteAsync(null);
    }

    private async Task SubmitAsync(CancellationToken ct)
    {
        if (!await ValidateAsync())
            return;

        // The null-forgiving reads rely on validation having turned down an empty date and time.
        // Date keeps the day at midnight and Add puts the picked time on it, so a day picked with
        // 14:30 becomes that day at 14:30, with the offset dropped.
        var departureDateTime = _departureDate!.Value.Date.Add(_departureTime!.Value);

        // A one-way trip sends the default DateTime as the return date; a round trip has both the
        // return date and the return time (Validate).
        var returnDateTime = _isRoundTrip
            ? _returnDate!.Value.Date.Add(_returnTime!.Value)
            : default;

        // ReturnDate is null on a one-way trip, while ReturnTime and DepartureTime are also sent
        // as picked. SelectedDependants holds the ids of the checked dependants whether or not
        // IncludeDependants is set.
        var model = new TravelTicketModel
        {
            DepartureId = DepartureAirport!.Model.Id,
            ArrivalId = ArrivaleAirport!.Model.Id,
            DepartureDate = departureDateTime,
            DepartureTime = _departureTime,
            ReturnDate = _isRoundTrip ? returnDateTime : null,
            ReturnTime = _returnTime,
            IsRoundTrip = _isRoundTrip,
            IsBusinessTrip = _isBusinessTrip,
            Note = _note,
            IncludeDependants = _includeDependants,
            SelectedDependants = _dependants?.Where(x => x.IsChecked).Select(x => x.Id).ToArray()
        };

        // The outcome is shown; a sent request closes the form.
        await SendAsync(() => _service.RequestTravelTicket(model));
    }
}
