using System.Collections.ObjectModel;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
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
    private string _errorMessage;
    private ElementFlowDirection _flow;
    private readonly IAsyncRelayCommand<EssServiceItem> _goToServiceCommand;

    /// <summary>
    /// Key for the service list kept in the memory cache.
    /// </summary>
    public const string CACHE_KEY = "ess-services";

    public EssViewModel(IEssService service, IMemoryCache cache)
    {
        _service = service;
        _cache = cache;
    }

    /// <summary>
    /// Flow, ErrorMessage and HasError are write-only here; their values are only raised to
    /// bindings through SetProperty.
    /// </summary>
    public ElementFlowDirection Flow
    {
        set => SetProperty(ref _flow, value);
    }

    public string ErrorMessage
    {
        set => SetProperty(ref _errorMessage, value);
    }

    public bool HasError
    {
        set => SetProperty(ref _hasError, value);
    }

    public ObservableCollection<EssServiceItemWrapper> Items { get; set; }

    public IAsyncRelayCommand<EssServiceItem> GoToServiceCommand => this._goToServiceCommand;
}
