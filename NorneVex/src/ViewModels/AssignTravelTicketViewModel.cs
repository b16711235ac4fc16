/*
 * Backs a form where one user books a travel ticket for a chosen employee. Three search commands
 * each hand the typed text, plus the name of the collection property they target, to the shared
 * LoadDataAsync loader: one for departure airports, one for arrival airports and one for
 * employees. Setting AssignedEmployeeWrapper starts a background load of that employee's
 * dependants, and that load also sets EmployeeSelected. The submit command validates the form,
 * builds a TravelTicketModel from the picked airports, dates, flags and checked dependants, and
 * sends it through the injected service.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Enums;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using Microsoft.Extensions.Logging;
using NorneVex.Wrappers;
using NorneVex.Helpers.Utilities;
using NorneVex.Helpers.Commands;
using NorneVex.Models;

namespace NorneVex.ViewModels;

public partial class AssignTravelTicketViewModel : BaseViewModel
{
    private readonly IEssService _service;

    /// <summary>
    /// Written by getDependants and through the public EmployeeSelected setter. After a load it is
    /// true only when the picked employee has at least one dependant who is not a child.
    /// </summary>
    private bool _employeeSelected;

    private readonly IAsyncRelayCommand<string> _searchDepartureCommand;
    public IAsyncRelayCommand<string> SearchDepartureCommand => _searchDepartureCommand;

    private readonly IAsyncRelayCommand<string> _searchArrivalCommand;
    public IAsyncRelayCommand<string> SearchArrivalCommand => _searchArrivalCommand;

    private readonly IAsyncRelayCommand _submitCommand;
    public IAsyncRelayCommand SubmitCommand => _submitCommand;
    private readonly IAsyncRelayCommand<string> _searchEmployeeCommand;

    public IAsyncRelayCommand<string> SearchEmployeeCommand => _searchEmployeeCommand;

    /// <summary>
    /// The arrival search command passes this property's name to LoadDataAsync.
    /// </summary>
    public AirportCollection ArrivalAirports { set; private get; }

    public AirportCollection DepartureAirports { set; private get; }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DepartureAirport), ResourceType = typeof(AppResources))]
    public AirportWrapper DepartureAirport { set; private get; }

    [Display(Name = nameof(AppResources.ArrivalAirport), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public AirportWrapper ArrivaleAirport { set; private get; }

    private DateTimeOffset? departureDate;
    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public DateTimeOffset? DepartureDate { set => departureDate = value; private get => departureDate; }

    private TimeSpan? departureTime;
    [Display(Name = nameof(AppResources.Time), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public TimeSpan? DepartureTime { set => departureTime = value; private get => departureTime; }

    /// <summary>
    /// ReturnDate and ReturnTime carry no Required attribute: Validate asks for them on a round trip.
    /// </summary>
    private DateTimeOffset? returnDate;
    [Display(Name = nameof(AppResources.ReturnDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? ReturnDate { set => returnDate = value; private get => returnDate; }

    private TimeSpan? returnTime;
    [Display(Name = nameof(AppResources.ReturnTime), ResourceType = typeof(AppResources))]
    public TimeSpan? ReturnTime { set => returnTime = value; private get => returnTime; }

    private bool isRoundTrip;
    public bool IsRoundTrip { set => isRoundTrip = value; private get => isRoundTrip; }

    private bool includeDependants;
    [Display(Name = nameof(AppResources.IncludeDependants), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public bool IncludeDependants { set => includeDependants = value; private get => includeDependants; }

    private string _notees;
    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Note { set => _notees = value; private get => _notees; }


    public bool isBusinessTrip;
    public bool IsBusinessTrip { set => isBusinessTrip = value; private get => isBusinessTrip; }

    /// <summary>
    /// Stays null until the first dependant load returns an array. While it is null, submit sends a
    /// null SelectedDependants.
    /// </summary>
    private ObservableCollection<DependantModel> _dependants;
    public ObservableCollection<DependantModel> Dependants { set => Set(ref _dependants, value); get => _dependants; }

    public bool EmployeeSelected { set => _employeeSelected = value; private get => _employeeSelected; }

    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper
    {
        // Picking an employee loads that employee's dependants to choose from.
        set { field = value; if (value != null) getDependants(); }
        private get;
    }
    /// <summary>
    /// Called from the AssignedEmployeeWrapper setter without being awaited, so the list and the
    /// flag change after the setter has already returned.
    /// </summary>
    private async void getDependants()
    {
        // When the service returns an array, Dependants is replaced by a new collection that
        // leaves out children. EmployeeSelected becomes true only if that collection is non-empty.
        // Any other result sets the flag to false and leaves Dependants as it was. For example, an
        // employee with one non-child dependant and two children yields one entry and true, while
        // an employee with only children yields an empty list and false.
        EmployeeSelected = await this._service.GetDependants(AssignedEmployeeWrapper.EmployeeId) is DependantModel[] dependantArrays ? (Dependants = new(dependantArrays.Where(wm => wm.Type is not DependendType.Child))).Count is > 0 : false;
    }

    public EmployeesCollection Employees { set; private get; }

    public AssignTravelTicketViewModel(IEssService service) : base()
    {
        this._service = service;
        // Each search command forwards the typed text, together with the name of the collection
        // property it targets, to LoadDataAsync.
        this._searchDepartureCommand = new AsyncRelayCommand<string>(
                   text => LoadDataAsync(text, nameof(DepartureAirports)));

        this._searchArrivalCommand = new AsyncRelayCommand<string>(
                   text => LoadDataAsync(text, nameof(ArrivalAirports)));

        // The command parameter is ignored; submit reads everything from the view model's
        // properties.
        this._submitCommand = new AsyncRelayCommand<object>(
                   param => submit());

        this._searchEmployeeCommand = new AsyncRelayCommand<string>(
            text => LoadDataAsync(text, nameof(Employees)));
    }

    public override void Validate()
    {
        // The attribute checks run first, and the two lines below only add errors for the return
        // fields.
        base.Validate();
        if (isRoundTrip && returnDate is null) AddError(AppResources.Validation_Required, nameof(ReturnDate));
        if (isRoundTrip && returnTime is null) AddError(AppResources.Validation_Required, nameof(ReturnTime));
    }

    /// <summary>
    /// Files the ticket for the picked employee once every annotated property is valid; the date
    /// and time are joined as on the employee's own form.
    /// </summary>
    private async Task submit()
    {
        // Stops without sending anything when validation fails.
        if (!await ValidateAsync())
            return;
        // The .Value reads rely on validation having demanded these values: DepartureDate and
        // DepartureTime are Required, and ReturnDate and ReturnTime are needed on a round trip.
        // The departure date keeps only the chosen day at midnight and adds the time, so a time of
        // 09:30 gives that day at 09:30, with the offset dropped. ReturnTime is sent even on a
        // one-way trip, while ReturnDate is then null. SelectedDependants holds the ids of checked
        // entries, or null if no dependants were ever loaded.
        var model = new TravelTicketModel
        {
            EmployeeId = AssignedEmployeeWrapper.EmployeeId,
            DepartureId = DepartureAirport.Model.Id,
            ArrivalId = ArrivaleAirport.Model.Id,
            DepartureDate = DepartureDate.Value.Date.Add(DepartureTime.Value),
            DepartureTime = DepartureTime,
            ReturnDate = IsRoundTrip ? ReturnDate.Value.Date.Add(ReturnTime.Value) : null,
            ReturnTime = ReturnTime,
            IsRoundTrip = IsRoundTrip,
            IsBusinessTrip = IsBusinessTrip,
            Note = Note,
            IncludeDependants = IncludeDependants,
            SelectedDependants = Dependants?.Where(d => d.IsChecked).Select(d => d.Id).ToArray(),
        };
        await SendAsync(() => _service.RequestTravelTicket(model));
    }
}
