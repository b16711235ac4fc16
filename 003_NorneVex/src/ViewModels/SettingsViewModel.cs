using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Interfaces;
using NorneVex.Models;
using NorneVex.Services.Clients.Queries;
using Microsoft.Extensions.Caching.Memory;
using Windows.Storage;

namespace NorneVex.ViewModels;

public partial class SettingsViewModel : BaseViewModel
{
    private readonly ITokenProvider _token;
    private readonly IFileStorageService _storageService;
    private readonly IMemoryCache _cache;
    private readonly IAppService _appService;
    private readonly NotificationManager _notificationManager;

    private string _version;
    private bool _isDark;

    public bool IsDark { get => _isDark; [MethodImpl(MethodImplOptions.NoInlining)] set => _isDark = value; }
    public string Version { get => _version; [MethodImpl(MethodImplOptions.NoInlining)] set => _version = value; }
    public IAsyncRelayCommand LogoutCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public IAsyncRelayCommand ChangeLanguageCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public IAsyncRelayCommand ErrorLogCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public ObservableCollection<string> Languages { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SettingsViewModel(ITokenProvider token, IFileStorageService storageService, IMemoryCache cache, IAppService appService) : base()
    {
        _token = token;
        _storageService = storageService;
        _cache = cache;
        _appService = appService;

        LogoutCommand = new AsyncRelayCommand(LogoutAsync);
        ChangeLanguageCommand = new AsyncRelayCommand(ChangeLanguageAsync);
        ErrorLogCommand = new AsyncRelayCommand(Errorlog);

        _ = PopulateDataAsync();
    }

    /// <summary>
    /// The modal gets the other language as its reference value; nothing changes when the modal is
    /// dismissed or returns the current language.
    /// </summary>
    private async Task ChangeLanguageAsync()
    {
        AppLanguage value = Settings.CurrentLanguage;
        var reference = value == AppLanguage.En ? Localization.Arabic : Localization.English;

        var result = await InvokeModalAsync(ModalType.SelectLanguage, reference);
        if (result is not AppLanguage language || value == language) return;

        Settings.CurrentLanguage = language;
        // The new language takes effect only after a restart.
        await RestartApplication();
    }

    private async Task LogoutAsync()
    {
        // A failed logout query returns early and leaves the session and stored data in place.
        var result = await Mediator.Send(new LogoutQuery());
        if (!result.IsSuccess) return;

        // Session and stored data are cleared in parallel; both must finish before navigation.
        await Task.WhenAll(_token.ClearSessionAsync().AsTask(), _storageService.ClearDataAsync());

        // Waits two seconds before navigating to login, which runs off the calling thread.
        await Task.Delay(2000);
        _ = Task.Run(NavigateToAppLogin);
    }

    /// <summary>
    /// Toggles error-log reading and returns the new value.
    /// </summary>
    private static async Task<bool> Errorlog()
    {
        bool value = Settings.ReadErrorLog;
        Settings.ReadErrorLog = !value;

        return await Task.FromResult(!value);
    }
}
