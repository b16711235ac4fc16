using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Services;
using NorneVex.Helpers.Commands;
using NorneVex.Helpers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Resx;

namespace NorneVex.ViewModels;

public class ForgetPasswordViewModel : BaseViewModel
{
    private readonly IAuthService _service;

    [Display(
        Name = nameof(AppResources.Email),
        ResourceType = typeof(AppResources)
        )]
    [Required(
        ErrorMessageResourceName = $"{nameof(AppResources.Validation_Required)}",
        ErrorMessageResourceType = typeof(AppResources))]
    [EmailAddress(
        ErrorMessageResourceName = $"{nameof(AppResources.Validation_Email)}",
        ErrorMessageResourceType = typeof(AppResources))]
    public string Email
    {
        get;
        set => SetProperty(ref field, value);
    }

    public System.Windows.Input.ICommand ResetPasswordCommand { get; }
    public ForgetPasswordViewModel(IAuthService service)
    {
        _service = service;

        ResetPasswordCommand = new AsyncRelayCommand(async () =>
        {
            string errorMessage = null;

            // The dialog is asked to generate a password; the typed Email is used unchanged and is
            // not validated here.
            var passwords =
                        await App.MainWindow.ShowPasswordDialog(
                    string.Empty,
                            Strings.PleaseEnterYourPassword,
                            Strings.Cancel,
                            Strings.Submit,
                            GeneratePassword: true);

            string? newPass = passwords.Password;
            string? confPass = passwords.Confirmation;

            // A null password or confirmation means the dialog was cancelled, so nothing is shown.
            if (newPass is null || confPass is null)
                return;
            // The match check runs before the length check, so mismatched short passwords report
            // the mismatch.
            if (newPass != confPass)
            {
                App.MainWindow.ShowError(Strings.PasswordDontMatch);
                return;
            }

            // Eight characters is the minimum accepted; "abcdefgh" passes and "abcdefg" is
            // rejected without calling the server.
            if (newPass.Length < 8)
            {
                App.MainWindow.ShowError(Strings.PasswordLength);
                return;
            }

            try
            {
                await _service.ResetPassword(Email, newPass);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            // Login opens only after a successful reset; on failure the user stays here with the
            // server message.
            if (errorMessage is not null)
                App.MainWindow.ShowError(errorMessage);
            else
                await BaseMainWindow.GoToLogin();


        });
    }
    public override void OnLoad()
    {
    }
}
