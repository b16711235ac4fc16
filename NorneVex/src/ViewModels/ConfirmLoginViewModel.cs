using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Core.Services;
using NorneVex.Helpers;

namespace NorneVex.ViewModels;

public class ConfirmLoginViewModel : BaseViewModel
{
    private readonly IAuthService _service;
    private string _otpId;

    [Display(
        Name = nameof(AppResources.VerificationCode),
        ResourceType = typeof(AppResources)
        )]
    [Required(
        ErrorMessageResourceName = $"{nameof(AppResources.Validation_Required)}",
        ErrorMessageResourceType = typeof(AppResources))]
    public string Code
    {
        get;
        set => SetProperty(ref field, value);
    }

    public System.Windows.Input.ICommand LoginCommand { get; }
    public ConfirmLoginViewModel(IAuthService service, ITokenProvider token, INavigationService navigation)
    {
        _service = service;
        _navService = new(() => navigation);

        LoginCommand = new AsyncRelayCommand(async () =>
        {
            ValidateModel();
            if (!IsValid) return;

            await ProcessAndDoSafeAsync(async () =>
            {
                // The code answers the sign-in step that sent it; the token it yields is kept.
                var auth = await _service.VerifyOtp(_otpId, Code);
                await token.UpdateToken(auth);
            });

            // Home opens only once the verified token is held; on failure the error stays shown.
            if (IsSuccess && token.IsValid)
                await NavigationService.NavigateTo(PageUrls.HOME);
        });
    }

    /// <summary>
    /// The sign-in answer that asked for the code carries the id the code is checked against.
    /// </summary>
    public override Task OnLoadedAsync()
    {
        _otpId = (NavigationData as TokenModel)?.OtpId;
        return Task.CompletedTask;
    }
}
