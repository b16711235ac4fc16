using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Services;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Helpers;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Resx;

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
    public ConfirmLoginViewModel(IAuthService service)
    {
        _service = service;

        LoginCommand = new AsyncRelayCommand(async () =>
        {
            string errorMessage = null;
            try
            {
                var oldAuth = LoggedInUser.AuthModel;
                // The new token reply does not carry the refresh token, so the one from the
                // earlier sign-in step is copied onto it.
                var auth = await _service.GetToken(_otpId, Code);
                auth.RefreshToken = oldAuth.RefreshToken;
                // The null-forgiving operator hides a null summary rather than failing here.
                LoggedInUser.EssUserSummaryModel = auth.UserSummaryModel!;
                LoggedInUser.AuthModel = auth;
                // OTP listening stops only after the token and user are stored; on failure it
                // keeps listening for another try.
                OtpProvider.StopListening();

                // Only an explicit false opens user settings; a missing setting or a null flag
                // skips it.
                if (auth.UserSetting?.IsVerified == false)
                    await BaseMainWindow.GetLornetiaSharedForm(LornetiaAction.UserSetting, auth.UserSetting);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            // The error is shown outside the catch, after every sign-in step has ended.
            if (errorMessage is not null)
                App.MainWindow.ShowError(errorMessage);


        });
    }
}
