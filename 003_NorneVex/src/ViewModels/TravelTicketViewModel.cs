using System.ComponentModel.DataAnnotations;

using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

using NorneVex.Models;
using NorneVex.Models.Collections;

namespace NorneVex.ViewModels;

/// <summary>
/// Travel ticket form: departure and arrival airport search, dates and times, round trip, and
/// selection of dependants.
/// </summary>
public class TravelTicketViewModel : BaseViewModel
{

    private readonly IEssService _service;
    public TravelTicketViewModel(IEssService service)
    {
        this._searchDepartureCommand = new AsyncRelayCommand<string?>(this.SearchDepartureAsync);
        this._searchArrivalCommand = new AsyncRelayCommand<string?>(this.SearchArrivalAsync);
        this._submitCommand = new AsyncRelayCommand(this.SubmitAsync);
        _service = service;
    }

    private readonly IAsyncRelayCommand<string?> _searchDepartureCommand;
    private readonly IAsyncRelayCommand<string?> _searchArrivalCommand;

    public IAsyncRelayCommand<string?> SearchDepartureCommand => _searchDepartureCommand;
    public IAsyncRelayCommand<string?> SearchArrivalCommand => _searchArrivalCommand;

    /// <summary>
    /// Each list starts empty and keeps its instance; searches append to it rather than replacing
    /// it.
    /// </summary>
    public AirportCollection ArrivalAirports { get; private set; } = [];
    public AirportCollection DepartureAirports { get; private set; } = [];

    bool _isBusinessTrip;
    bool _includeDependants;
    DateTimeOffset? _returnDate;
    TimeSpan? _returnTime;
    DateTimeOffset? _departureDate;
    bool _isRoundTrip;
    TimeSpan? _departureTime;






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
        set => Set(ref _departureDate, value);
    }

    [Display(Name = nameof(AppResources.Time), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
    ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? DepartureTime
    {
        set => Set(ref _departureTime, value);
    }
    [Display(Name = nameof(AppResources.ReturnDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? ReturnDate
    {
        set => Set(ref _returnDate, value);
    }

    [Display(Name = nameof(AppResources.ReturnTime), ResourceType = typeof(AppResources))]
    public TimeSpan? ReturnTime
    {
        set => Set(ref _returnTime, value);
    }

    public bool IsRoundTrip
    {
        set => Set(ref _isRoundTrip, value);
    }

    /// <summary>
    /// Required never fails on a non-nullable bool, so this flag always passes validation.
    /// </summary>
    [Display(Name = nameof(AppResources.IncludeDependants), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
       ErrorMessageResourceType = typeof(AppResources))]
    public bool IncludeDependants
    {
        set => Set(ref _includeDependants, value);
    }

    private string? _note;

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
         ErrorMessageResourceType = typeof(AppResources))]

    public string? Note
    {
        set => Set(ref _note, value);
    }



    public bool IsBusinessTrip
    {
        set => Set(ref _isBusinessTrip, value);
    }

    private readonly IAsyncRelayCommand _submitCommand;

    public IAsyncRelayCommand SubmitCommand => _submitCommand;


    private DependantCollection? _dependants;

    public DependantCollection? Dependants
    {
        set => Set(ref _dependants, value);
    }



    private async Task SearchDepartureAsync(string? text)
    {
        // The lookup query is the culture letter, a dot, then the typed text; Arabic culture gives
        // "A.text", otherwise "E.text". The arrival search builds the same shape with the dot
        // inside the prefix.
        var prefix = EnvironmentExtensions.IsArabicCulture() ? "A" : "E";
        var query = new SearchModel
        {
            Query = $"{prefix}.{text}",
            Category = EssRecordCategory.Airport,
            Relation = EssRelation.AirportLov,
            Skip = 0,
            Take = 10
        };

        var result = await _service.GetChildListAsync(query);
        // Results are appended, not substituted, so each new search adds its matches after those
        // of earlier searches.
        DepartureAirports?.AppendRange(result.Items);
    }


    private async Task SearchArrivalAsync(string? text)
    {
        var prefix = EnvironmentExtensions.IsArabicCulture() ? "A." : "E.";
        var query = new SearchModel
        {
            Query = $"{prefix}{text}",
            Category = EssRecordCategory.Airport,
            Relation = EssRelation.AirportToLov,
            Skip = 0,
            Take = 10
        };
        var result = await _service.GetChildListAsync(query);
        ArrivalAirports?.AppendRange(result.Items);
    }

    private async Task SubmitAsync(CancellationToken ct)
    {
        // Only the calendar date of the picked value is kept, and the picked time is added to it;
        // for example, a date of the 5th plus a time of 14:30 gives 14:30 on the 5th. Both values
        // must be set, or the null-forgiving Value access throws.
        var departureDateTime = _departureDate!.Value.Date.Add(_departureTime!.Value);

        // A one-way trip sends the default DateTime as the return date; a round trip requires both
        // the return date and the return time to be set.
        var returnDateTime = _isRoundTrip
            ? _returnDate!.Value.Date.Add(_returnTime!.Value)
            : default;

        var model = new TravelTicketModel
        {
            DepartureAirport = DepartureAirport,
            ArrivaleAirport = ArrivaleAirport,
            DepartureDate = departureDateTime,
            ReturnDate = returnDateTime,
            IsBusinessTrip = _isBusinessTrip,
            Notes = _note,
            IncludeDependants = _includeDependants,
            Dependants = _dependants?.Where(x => x.IsSelected == true).ToList()
        };

        var result = await _service.SubmitAsync(model);
        // Navigation and the success popup follow the awaited submit, so an exception from the
        // service skips both.
        await this.NavigationService.PopAsync(DataContext!.RootView);
        Popup.Success(AppResources.Success_SubmittedSuccessfully);
    }
}
