using NorneVex.Animations;
using System.Diagnostics;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Interfaces;
using Microsoft.Extensions.Logging;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.ViewModels;
using Plugin.Firebase.CloudMessaging;
using Plugin.Firebase.CloudMessaging.EventArgs;

namespace NorneVex.Activations;
/// <summary>
/// Sets up push notification handling and the notification sound settings when constructed
/// (ActivationHandler.Push.cs); on activation it shows the splash page in the window. The access
/// prompts (ActivationHandler.Access.cs) are not in the build.
/// </summary>
public partial class ActivationHandler : IActivationHandler
{
    private readonly IAuthService _authService;
    private readonly IServiceProvider _services;
    private readonly INavigationService _navServcie;
    private readonly ITokenProvider _token;
    private readonly Window _mainWindow;
    private readonly IFileStorageService _storageService;
    private readonly ILogger<ActivationHandler> _logger;

    public ActivationHandler(IServiceProvider services, ITokenProvider token, IFileStorageService storageService, IAuthService authService, ILogger<ActivationHandler> logger)
    {
        _services = services;
        _token = token;
        _storageService = storageService;
        _authService = authService;
        _logger = logger;
        // Window and INavigationService come from the provider, so both must be registered or
        // GetRequiredService throws.
        _mainWindow = services.GetRequiredService<Window>();
        _navServcie = services.GetRequiredService<INavigationService>();
        // Neither call is awaited, so the constructor returns before either finishes.
        // RegisterFirebase catches its own exceptions.
        SetDeviceInformation();
        RegisterFirebase();
    }

    public async Task Activate()
    {
        _logger.LogInformation($"ActivationHandler: Showing the splash page.");
        // The theme chosen in the settings is kept across restarts.
        NorneVex.Managers.ThemeManager.Instance.IsDark = (await _storageService.GetUserSettings())?.IsDarkMode == true;
        ActivateMainShell();
    }

    /// <summary>
    /// Leaves the SplashPage as the window content, then activates the window.
    /// </summary>
    private void ActivateMainShell()
    {
        _navServcie.NavigateTo(PageUrls.SPLASH);

        // Ensure the current window is active
        _mainWindow.Activate();
    }
}
