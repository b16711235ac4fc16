using Lornetia.MobileApp.Core.Enums;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Wrappers;
using Microsoft.Extensions.Caching.Memory;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace NorneVex.ViewModels;

/// <summary>
/// ViewModel for the assign request page, providing the list of available
/// self-service request types the current employee is eligible to initiate.
/// </summary>
public class AssignRequestViewModel : BaseViewModel
{
    public const string CACHE_KEY = $"assignRequest-services";

    #region Private fields

    private readonly ITokenProvider _tokenProvider;
    private readonly IEssService _service;
    private readonly IMemoryCache _cache;

    private bool _hasError = false;
    private string _errorMessage = string.Empty;
    #endregion

    #region Properties

    /// <summary>Gets or sets the error message displayed when loading fails.</summary>
    public string ErrorMessage { get => _errorMessage; set => Set(ref _errorMessage, value); }

    /// <summary>Gets or sets whether an error occurred during data loading.</summary>
    public bool HasError { get => _hasError; set => Set(ref _hasError, value); }

    private ObservableCollection<EssServiceItemWrapper> _items;
    public ObservableCollection<EssServiceItemWrapper> Items { get => _items; set => Set(ref _items, value); }
    #endregion

    #region Commands

    /// <summary>Gets the command that navigates to the selected service's request form.</summary>
    public IAsyncRelayCommand<EssServiceItem> GoToServiceCommand { get; }

    #endregion

    /// <summary>
    /// Every dependency is required; a null argument throws while the page is being built rather
    /// than failing later.
    /// </summary>
    public AssignRequestViewModel(IEssService service, IMemoryCache cache, ITokenProvider tokenProvider)
    {
        _service = service ?? throw new ArgumentNullException(nameof(service));
        _cache = cache ?? throw new ArgumentNullException("caching service");
        _tokenProvider = tokenProvider ?? throw new ArgumentNullException("token provider");


        GoToServiceCommand = new AsyncRelayCommand<EssServiceItem>(async (item) =>
        {
            var goToService = ServiceName.None;
            switch (item.ResKey)
            {
                case nameof(AppResources.ServiceReceipts):
                    goToService = ServiceName.Receipts;
                    break;
                case nameof(AppResources.ServiceDocuments):
                    goToService = ServiceName.Documents;
                    break;
                case nameof(AppResources.ServiceFlightTicket):
                    goToService = ServiceName.Tickets;
                    break;
                case nameof(AppResources.ServiceVisa):
                    goToService = ServiceName.Visas;
                    break;
                case nameof(AppResources.ServiceHotel):
                    goToService = ServiceName.Hotels;
                    break;
                case nameof(AppResources.ServiceCar):
                    goToService = ServiceName.Cars;
                    break;
                case nameof(AppResources.ServiceTicketReimbursement):
                    goToService = ServiceName.TicketRefunds;
                    break;
                case nameof(AppResources.ServicePerdiem):
                    goToService = ServiceName.Perdiem;
                    break;
                case nameof(AppResources.ServicesPurchase):
                    goToService = ServiceName.Purchase;
                    break;
                case nameof(AppResources.ServiceRemoteWork):
                    goToService = ServiceName.RemoteWork;
                    break;

                default: break;
            }
            await ProcessAndDoSafeAsync(() => NavService.NavigateTo(item.Url));
        });

        Items = [];
        // A change to the contents of the collection is reported as a change to Items, so bindings
        // on the property refresh too.
        Items.CollectionChanged += (s, e) => OnPropertyChanged(nameof(Items));
    }

    #region Methods

    /// <summary>
    /// The page loads the catalogue when it opens.
    /// </summary>
    public override Task OnLoadedAsync() => ProcessAndDoSafeAsync(LoadRecords);

    /// <summary>
    /// Builds the list of request types: each service the server offers is matched with its form in
    /// parallel, and the list is then filtered by hit condition and sorted by resource key.
    /// </summary>
    public async Task LoadRecords()
    {
        // The token is fetched here so it is up to date; its value is not used further in this
        // method.
        var token = await _tokenProvider.GetAccessTokenAsync();
        var collection = await _cache.GetOrCreateAsync(CACHE_KEY, _ => _service.GetAvailableSercvices());

        var services = await Task.WhenAll(collection
            .Select(async item => new EssServiceItem
            {
                ResKey = item.Description,
                Url = EssViewModel.Routes.FirstOrDefault(r => r.StartsWith($"assign{item.KeyMobile}", StringComparison.OrdinalIgnoreCase)),
                IsEnabled = item.EnabledMobile,
                IconFont = item.IconFont,
            }));

        // Assigning a new collection replaces the whole list, so handlers added to the earlier
        // collection do not follow it.
        Items = new ObservableCollection<EssServiceItemWrapper>(services
            .Where(srv => srv.HitsCondation())
            .OrderBy(i => i.ResKey)
            .Select(f => new EssServiceItemWrapper(f)));
    }
    #endregion
}
