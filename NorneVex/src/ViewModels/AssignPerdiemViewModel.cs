/*
 * Collects a per diem assignment (date range, country, description and employee), validates it,
 * sends it to the ESS service, publishes the created record and navigates back. Countries are
 * fetched from the service when the page loads and again for each search text, and each fetch
 * replaces the Countries collection. Employee search runs on the app-wide employees view model,
 * and this view model shares that view model's Employees collection, so results filtered there
 * show up here.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Events.Message;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace NorneVex.ViewModels;

public class AssignPerdiemViewModel : BaseViewModel
{
    #region Private fields

    private readonly IEssService _service;

    private bool _employeeSelected;
    #endregion

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchCountryCommand { get; }
    /// <summary>
    /// Runs the search on the shared App.EmployeesVM. Its Search text is swapped for the typed
    /// text. Records are loaded first only if the list is still empty. Filter then runs, and the
    /// previous Search text is put back so the shared view model's own search is left as it was.
    /// </summary>
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; } = new AsyncRelayCommand<string>(async (text) =>
    {
        var previousSearch = App.EmployeesVM.Search;
        App.EmployeesVM.Search = text;

        if (App.EmployeesVM.Employees.Count == 0)
            await App.EmployeesVM.LoadRecords();

        await App.EmployeesVM.Filter();
        App.EmployeesVM.Search = previousSearch;
    });
    #endregion

    #region Fields

    private DateTimeOffset? _from;
    [Required(ErrorMessageResourceName = "Validation_Required",
    ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = "FromDate", ResourceType = typeof(AppResources))]
    public DateTimeOffset? From { get => _from; set => Set(ref _from, value, "Validation"); }

    private DateTimeOffset? _to;
    [Required(ErrorMessageResourceName = "Validation_Required",
    ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = "ToDate", ResourceType = typeof(AppResources))]
    public DateTimeOffset? To { get => _to; set => Set(ref _to, value, "Validation"); }

    private string _note;
    [Display(Name = "Description", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public string Note { get => _note; set => Set(ref _note, value, "Validation"); }

    private CountryCollection _countries;
    public CountryCollection Countries { get => _countries; set => Set(ref _countries, value); }

    private CountryWrapper _wrapper;
    [Display(Name = "Country", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public CountryWrapper CountryWrapper { get => _wrapper; set => Set(ref _wrapper, value); }

    public bool EmployeeSelected
    {
        get => _employeeSelected;
        set => Set(ref _employeeSelected, value);
    }

    private EmployeeWrapper _assignedEmployeeWrapper;
    [Display(Name = "Employee", ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = "Validation_Required", ErrorMessageResourceType = typeof(AppResources))]
    public EmployeeWrapper AssignedEmployeeWrapper { get => _assignedEmployeeWrapper; set => Set(ref _assignedEmployeeWrapper, value); }

    private EmployeesCollection _employees;
    public EmployeesCollection Employees { get => _employees; set => Set(ref _employees, value); }
    #endregion

    public AssignPerdiemViewModel(IEssService service)
    {
        _service = service ?? throw new ArgumentNullException(nameof(service));

        SubmitCommand = new AsyncRelayCommand(async () =>
        {

            Validate();
            // Because || short-circuits, From.Value and To.Value are read only once IsValid is
            // true. Only calendar dates are compared. If From is a day after To, the result is
            // positive, so the validation messages show and nothing is sent. Equal dates give
            // zero, so a one-day range is accepted.
            if (IsValid is false || (DateTimeOffset.Compare(From.Value.Date, To.Value.Date) > 0))
            {
                ValidationsVisible();
                return;
            }
            else
            {
                // Each DateTimeOffset becomes a DateTime by formatting it and parsing the text
                // again, both with the current culture.
                var result = await _service.AddPerdiemAsync(new PerdiemModel
                {
                    CountryId = CountryWrapper.Id,
                    From = DateTime.Parse(From.ToString()),
                    Note = Note,
                    To = DateTime.Parse(To.ToString()),
                    EmployeeId = AssignedEmployeeWrapper.EmployeeId
                });

                // The service's result is published wrapped in PerdiemCreatedMessage, and
                // Publish's return value is discarded.
                _ = MessagingCenter.Default.Publish(new PerdiemCreatedMessage(result));
            }

            // Reached only after a successful submit, since the invalid branch returns early.
            await BackAsync();
        });

        SearchCountryCommand = new AsyncRelayCommand<string>(OnSearchCountry);
        // Assigns the same collection instance that App.EmployeesVM holds, so filtering done there
        // by SearchEmployeeCommand appears on this page.
        Employees = App.EmployeesVM.Employees;
    }

    /// <summary>
    /// The page creates its view model itself; the service comes from the app's host.
    /// </summary>
    public AssignPerdiemViewModel() : this(App.GetService<IEssService>())
    {
    }

    /// <summary>
    /// The countries are fetched when the page loads.
    /// </summary>
    public override Task OnLoadedAsync() => LoadRecords();



    #region Methods
    async Task LoadRecords()
    {
        var items = await _service.GetAllCountriesAsync();
        // The whole collection is replaced through the Countries setter instead of being refilled.
        Countries = new(items);
    }
    async Task OnSearchCountry(string? text)
    {
        // Works the same as LoadRecords but passes the search text, which may be null, to the
        // service.
        var items = await _service.GetAllCountriesAsync(text);
        Countries = new(items);
    }
    #endregion
}
