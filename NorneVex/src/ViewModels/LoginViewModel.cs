/*
 * Signs a user in with email and password or with a face capture, and also switches the display
 * language or opens the password-reset page. The constructor builds one command per button, and
 * each handler runs its work inside ProcessAndDoSafeAsync, then reads IsSuccess to decide whether
 * to go on. A password sign-in either passes its result to the token provider or, when SMS
 * verification is required, forwards it to the confirmation page. The constructor also listens for
 * app lifecycle messages so that the app becoming active starts a face sign-in attempt. It also
 * reads the package version for display.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Messaging;
using NorneVex.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.ApplicationModel;
using NorneVex.Helpers.Commands;

namespace NorneVex.ViewModels;
public class LoginViewModel : BaseViewModel
{
    private readonly IAuthService _service;
    private readonly ITokenProvider _token;
    private readonly IAppService _appService;
    private readonly ILogger _logger;
	private readonly IFaceCaptureService _faceCaptureService;

	#region Fields and properties

	private string _version;
    private string _languageText;
    private FontFamily _languageTextFont;
    private string _email;
    private string _password;

    public string LanguageText
    {
        get => _languageText;
        set => base.SetProperty(ref _languageText, value);
    }
    private readonly ICommand _loginCommand;
    private readonly ICommand _loginWithFaceIdCommand;
    private readonly ICommand _forgetPasswordCommand;
    private readonly ICommand _switchLanguageCommand;

    public ICommand LoginCommand => _loginCommand;
    public ICommand LoginWithFaceIdCommand => _loginWithFaceIdCommand;
    public ICommand SwitchLanguageCommand => _switchLanguageCommand;
    public ICommand ForgetPasswordCommand => _forgetPasswordCommand;
    // Bound by the sign-in page; the app has no sign-up or wallet page, so neither is set.
    public ICommand SignupCommand { get; }
    public ICommand ConnectBatCommand { get; }
    [Display(Name = nameof(AppResources.Email), ResourceType = typeof(AppResources))]

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required),
                ErrorMessageResourceType = typeof(AppResources))]
    [EmailAddress(ErrorMessageResourceName = nameof(AppResources.Validation_Email),
                ErrorMessageResourceType = typeof(AppResources))]
    public string Email
    {
        get => _email;
        set => base.SetProperty(ref _email, value, true);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required)
            , ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Password), ResourceType = typeof(AppResources))]
    public string Password
    {
        get => _password;
        set => SetProperty(ref _password, value, true);
    }

    public string Version
    {
        get => _version;
        set => SetProperty(ref _version, value);
    }

    public FontFamily LanguageTextFont
    {
        get => _languageTextFont;
        set => SetProperty(ref _languageTextFont, value);
    }

	#endregion

	/// <summary>
	/// The face capture service is optional and defaults to null. The navigation service is kept
	/// behind a delegate that returns the injected instance.
	/// </summary>
	public LoginViewModel(IAuthService service, ITokenProvider token, INavigationService navigation, IAppService appService, ILogger<LoginViewModel> logger, IFaceCaptureService faceCaptureService = null)
	{
		this._service = service;
		this._token = token;
		this._navService = new(() => navigation);
		this._appService = appService;
		this._logger = logger;
		this._faceCaptureService = faceCaptureService;


		// The sign-in commands receive the clicked Button as their parameter, and the handlers do
		// not use it.
		_loginCommand = new AsyncRelayCommand<Button>(OnLoginClickedAsync);
        _loginWithFaceIdCommand = new AsyncRelayCommand<Button>(OnLoginWithFaceIdClickAsync);
        _switchLanguageCommand = new RelayCommand(OnSwitchLanguageClick);

        _forgetPasswordCommand = new RelayCommand(OnForgetPasswordClick);

        RegisterMessage();
        var package = Package.Current;
        if (package != null)
        {
            var version = package.Id.Version;
            Version = $"{version.Major}.{version.Minor}.{version.Build}.{version.Revision}";
        }

	}

    private void RegisterMessage()
    {

		// Each AppLifecycleMessage with the Active state starts a face sign-in on a thread-pool
		// task. The task is not awaited, so the handler returns at once and the result is not
		// observed here.
		Messenger.Register<AppLifecycleMessage>(this, (r, m) =>
		{

			if (m.CurrentState == AppLifecycleState.Active)
			{

				Task.Run(async () => await _faceCaptureService.TryLoginWithFaceAsync());
			}

		});
	}



    private async Task OnLoginClickedAsync(Button button)
    {
        ValidateModel();

		// When validation leaves IsValid false, the method returns before any call to the auth
		// service.
		if (!IsValid)
        {
         
            return;
        }
        await ProcessAndDoSafeAsync(async () =>
        {

            var authResult = await _service.Login(Email, Password);
            // Throwing inside ProcessAndDoSafeAsync is how a failure reaches the user and leaves
            // IsSuccess false.
            if (!string.IsNullOrEmpty(authResult.ErrorMessage))
				throw new Exception(authResult.ErrorMessage);

			_logger.LogInformation($"TokenResult = : {(authResult == null ? "Null" : "NotNull") }");
            // An account with SMS verification gets its token only once the code is confirmed.
            if (authResult.IsSmsVerificationRequired)
                await NavigationService.NavigateTo(PageUrls.CONFIRM_LOGIN, authResult);
            else
                await _token.UpdateToken(authResult);
        });
        // The SMS branch does not update the token. The home page is reached only when the run
        // succeeded and the token provider reports a valid token.
        if (!IsSuccess || !_token.IsValid) return;


        _logger.LogInformation("Login, NavigateToHome");
        // Saving the user's image runs in the background and is not awaited, so navigation to the
        // home page does not wait for it.
        Task.Run(async () => await _faceCaptureService.LoginAndSaveUserImageAsync());
		await NavigationService.NavigateTo(PageUrls.HOME);


    }


	/// <summary>
	/// Opened with a LoginModel (a launch with username=..., a tapped push without a valid token), the
	/// sign-in page shows its email.
	/// </summary>
	public override Task OnLoadedAsync()
	{
		// Navigation data of any other type leaves Email unchanged.
		if (NavigationData is Lornetia.MobileApp.Shared.LoginModel login)
			Email = login.Email;
		return Task.CompletedTask;
	}

	private async Task OnLoginWithFaceIdClickAsync(Button button)
	{

		await ProcessAndDoSafeAsync(async () =>
		{

			return await _faceCaptureService.TryLoginWithFaceAsync()
				?? throw new Exception(AppResources.FaceCapture_NoFace);

		});


		if (!IsSuccess) return;


		_logger.LogInformation("Login, NavigateToHome");
		await NavigationService.NavigateTo(PageUrls.HOME);

	}



	private void OnForgetPasswordClick()
    {
        try
        {
            // The route nests the reset page under the login route, as LOGIN/FORGET_PASSWORD. The
            // returned task is not awaited, so the catch only sees exceptions thrown while
            // starting the navigation.
            NavigationService.NavigateTo($"{PageUrls.LOGIN}/{PageUrls.FORGET_PASSWORD}");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to navigate to ForgetPassword");
        }
    }
    /// <summary>
    /// The method is async void because RelayCommand takes a synchronous action. The label and font
    /// change only after the switch succeeded, and the label joins the localized Language text with
    /// the current culture name.
    /// </summary>
    private async void OnSwitchLanguageClick()
    {
        await ProcessAndDoSafeAsync(async () => await _appService.SwitchLanguage());
        if (!IsSuccess) return;

        LanguageText = $"{AppResources.Language} {await _appService.GetCurrentCultureName()}";
        LanguageTextFont = await _appService.GetFontFamilyAsync(null);


    }
}
