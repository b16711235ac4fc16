/*
 * Shows and edits the user's settings: OnLoadedAsync fills the properties from stored UserSettings
 * and the app service, and changes to theme (through SwitchThemeAsync), error-log reading and
 * notification sound are written back by SaveAsync, which reloads the stored settings, applies one
 * field and saves them. Language goes through the app service instead of UserSettings. Logout
 * calls the auth service first and only on success clears the token, disconnects the client and
 * opens the login page.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Interfaces;
using NorneVex.Models;
using NorneVex.Managers;
using NorneVex.Areas.Logs;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Core.Services.Common;
using Microsoft.Extensions.Caching.Memory;
using Windows.Storage;

namespace NorneVex.ViewModels;

public partial class SettingsViewModel : BaseViewModel
{
    private readonly ITokenProvider _token;
    private readonly IAuthService _authService;
    private readonly IFileStorageService _storageService;
    private readonly IMemoryCache _cache;
    private readonly IAppService _appService;
    private readonly LornetiaClient _client;

    private string _version;
    private bool _isDark;
    private bool _readErrorLog;
    private string _language;
    private NotificationTypeEnum _notificationType;
    private string _notificationCustomSound;

    public bool IsDark { get => _isDark; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _isDark, value); }
    public bool ReadErrorLog { get => _readErrorLog; private set => SetProperty(ref _readErrorLog, value); }
    public string Version { get => _version; [MethodImpl(MethodImplOptions.NoInlining)] set => SetProperty(ref _version, value); }
    public string Language { get => _language; private set => SetProperty(ref _language, value); }
    /// <summary>
    /// The sound a push notification plays: the bundled one (InApp, Remote) or the custom sound named below
    /// (Custom); each choice is kept.
    /// </summary>
    public NotificationTypeEnum NotificationType { get => _notificationType; set => SetProperty(ref _notificationType, value, () => _ = SaveAsync(s => s.NotificationType = value)); }
    /// <summary>
    /// The SetProperty callback starts a save without awaiting it, so the setter returns before the
    /// value is stored and a failed save is not seen here; NotificationType above works the same
    /// way.
    /// </summary>
    public string NotificationCustomSound { get => _notificationCustomSound; set => SetProperty(ref _notificationCustomSound, value, () => _ = SaveAsync(s => s.NotificationCustomSound = value)); }
    /// <summary>
    /// Every value of the enum is offered as a choice.
    /// </summary>
    public NotificationTypeEnum[] NotificationTypes { get; } = Enum.GetValues<NotificationTypeEnum>();
    public IAsyncRelayCommand LogoutCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public IAsyncRelayCommand ChangeLanguageCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public IAsyncRelayCommand ErrorLogCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    public ObservableCollection<string> Languages { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SettingsViewModel(ITokenProvider token, IAuthService authService, INavigationService navigation, IFileStorageService storageService, IMemoryCache cache, IAppService appService, LornetiaClient client) : base()
    {
        _token = token;
        _authService = authService;
        _navService = new(() => navigation);
        _storageService = storageService;
        _cache = cache;
        _appService = appService;
        _client = client;

        LogoutCommand = new AsyncRelayCommand(LogoutAsync);
        ChangeLanguageCommand = new AsyncRelayCommand(ChangeLanguageAsync);
        ErrorLogCommand = new AsyncRelayCommand(Errorlog);
    }

    /// <summary>
    /// Shows the kept choices: theme, error log reading, language, notification sound and the app's version.
    /// </summary>
    public override async Task OnLoadedAsync()
    {
        // A missing settings record falls back to a new UserSettings, so the page shows its
        // default values instead of failing on null.
        var settings = await _storageService.GetUserSettings() ?? new UserSettings();
        IsDark = settings.IsDarkMode;
        ReadErrorLog = settings.ReadErrorLog;
        Version = _appService.GetFullVersion();
        Language = await _appService.GetCurrentCultureName();
        // shown without saving again
        (_notificationType, _notificationCustomSound) = (settings.NotificationType, settings.NotificationCustomSound);
        // Assigning the backing fields skips the setters and their SaveAsync callbacks, so the
        // change notifications are raised by hand for the view to show the loaded values.
        OnPropertyChanged(nameof(NotificationType));
        OnPropertyChanged(nameof(NotificationCustomSound));
    }

    /// <summary>
    /// Switches between English and Arabic; Arabic lays the app out right to left.
    /// </summary>
    private async Task ChangeLanguageAsync()
    {
        await _appService.SwitchLanguage();
        ThemeManager.Instance.UpdateContent();
        // The culture name is read again after the switch, so Language shows what the app service
        // now reports.
        Language = await _appService.GetCurrentCultureName();
    }

    /// <summary>
    /// Turns the theme the toggle shows on and keeps the choice.
    /// </summary>
    public async Task SwitchThemeAsync()
    {
        // The theme manager takes the value before the save, so the theme changes on screen even
        // if saving then fails.
        ThemeManager.Instance.IsDark = IsDark;
        await SaveAsync(s => s.IsDarkMode = IsDark);
    }

    private async Task LogoutAsync()
    {
        // A failed logout returns early and leaves the session and stored data in place.
        await ProcessAndDoSafeAsync(() => _authService.Logout(new DeviceModel { Id = Settings.DeviceId }));
        if (!IsSuccess) return;

        // The token is cleared and the client disconnected before navigation, so by the time the
        // login page opens the old token is gone and the connection closed.
        await _token.ClearToken();
        await _client.DisconnectAsync();

        await NavigationService.NavigateTo(PageUrls.LOGIN);
    }

    /// <summary>
    /// Toggles error-log reading and returns the new value.
    /// </summary>
    private async Task<bool> Errorlog()
    {
        // The flag is flipped first, and the logs manager, the save and the return value all read
        // the new value: false becomes true, logging is enabled, true is saved and returned.
        ReadErrorLog = !ReadErrorLog;
        LogsManager.Instance.IsEnabled = ReadErrorLog;
        await SaveAsync(s => s.ReadErrorLog = ReadErrorLog);

        return ReadErrorLog;
    }

    /// <summary>
    /// Each call reads the stored settings afresh and changes just the field the action sets, so
    /// saving one setting keeps the others as currently stored; a missing record starts from a new
    /// UserSettings.
    /// </summary>
    private async Task SaveAsync(Action<UserSettings> change)
    {
        var settings = await _storageService.GetUserSettings() ?? new UserSettings();
        change(settings);
        await _storageService.Save(settings);
    }
}
