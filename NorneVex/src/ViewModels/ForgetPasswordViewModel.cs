/*
 * Password-reset form: the entered email must pass its required and email-format attributes before
 * it is sent to the auth service. On success an alert is shown and the login page opens; on
 * failure the page stays as it is.
 */
using System.ComponentModel.DataAnnotations;
using NorneVex.Helpers.Commands;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Core.Services;
using NorneVex.Helpers;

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

    public System.Windows.Input.ICommand ContinueCommand { get; }
    public ForgetPasswordViewModel(IAuthService service, INavigationService navigation)
    {
        _service = service;
        _navService = new(() => navigation);

        ContinueCommand = new AsyncRelayCommand(async () =>
        {
            // A missing or malformed email fails validation here, and the command returns before
            // any request is made.
            ValidateModel();
            if (!IsValid) return;

            // The server sends the reset link to the email; the user then signs in again.
            await ProcessAndDoSafeAsync(() => _service.ResetPassword(new ForgetPasswordModel(Email)));

            // Login opens only after a successful reset; on failure the user stays here with the
            // server message.
            if (IsSuccess)
            {
                // The alert is awaited before navigating, so the login page opens only after the
                // alert call finishes.
                await NavigationService.ShowAlert(AppResources.ResetPasswordSent, Controls.AlertType.Success);
                await NavigationService.NavigateTo(PageUrls.LOGIN);
            }
        });
    }
}
