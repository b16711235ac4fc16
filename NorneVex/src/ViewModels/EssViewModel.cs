using System.Collections.ObjectModel;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Controls;
using NorneVex.Helpers;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;
using Microsoft.Extensions.Caching.Memory;

namespace NorneVex.ViewModels;

/// <summary>
/// Lists the self-service items and opens the chosen one.
/// </summary>
public class EssViewModel : BaseViewModel
{
    private readonly IEssService _service;
    private readonly IMemoryCache _cache;
    private bool _hasError;
    private ElementFlowDirection _flow;
    private readonly IAsyncRelayCommand<EssServiceItem> _goToServiceCommand;

    /// <summary>
    /// Key for the service list kept in the memory cache.
    /// </summary>
    public const string CACHE_KEY = "ess-services";

    /// <summary>
    /// The routes of PageUrls; a service's key begins the name of its page under //ess.
    /// </summary>
    internal static readonly string[] Routes = typeof(PageUrls).GetFields().Select(f => (string)f.GetValue(null)).ToArray();

    public EssViewModel(IEssService service, IMemoryCache cache)
    {
        _service = service;
        _cache = cache;
        _goToServiceCommand = new AsyncRelayCommand<EssServiceItem>(GoToServiceAsync);
    }

    /// <summary>
    /// Loads the services the server offers (once, then from the cache), in their order.
    /// </summary>
    public override Task OnLoadedAsync() => ProcessAndDoSafeAsync(async () =>
    {
        var services = await _cache.GetOrCreateAsync(CACHE_KEY, _ => _service.GetAvailableSercvices());
        Items.Clear();
        foreach (var service in services.Where(s => s.EnabledMobile).OrderBy(s => s.Order))
            Items.Add(new EssServiceItemWrapper(new EssServiceItem
            {
                Label = service.Description,
                Icon = service.IconFont,
                IconFont = service.IconFont,
                Order = service.Order,
                IsEnabled = service.EnabledMobile,
                DynamicRequestTypeId = service.DynamicRequestTypeId,
                Url = Routes.FirstOrDefault(r => r.StartsWith($"{PageUrls.ESS}/{service.KeyMobile}", StringComparison.OrdinalIgnoreCase)),
            }));
    });

    /// <summary>
    /// Opens the service's page; a dynamic request opens the dynamic request page with its type id.
    /// </summary>
    private Task GoToServiceAsync(EssServiceItem item) => ProcessAndDoSafeAsync(() => item.IsDynamicRequest
        ? NavService.NavigateTo(PageUrls.Dynamic_Request, item.DynamicRequestTypeId)
        : NavService.NavigateTo(item.Url));

    /// <summary>
    /// Flow and HasError are write-only here; their values are only raised to bindings through
    /// SetProperty. The error message is BaseViewModel's.
    /// </summary>
    public ElementFlowDirection Flow
    {
        set => SetProperty(ref _flow, value);
    }

    public bool HasError
    {
        set => SetProperty(ref _hasError, value);
    }

    public ObservableCollection<EssServiceItemWrapper> Items { get; set; } = new();

    public IAsyncRelayCommand<EssServiceItem> GoToServiceCommand => this._goToServiceCommand;
}
