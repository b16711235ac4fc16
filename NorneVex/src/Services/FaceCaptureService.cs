using Windows.Storage;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls.FaceCapture;
using NorneVex.Interfaces;
using Microsoft.UI.Xaml;
using Stubs.Devices;

namespace NorneVex.Services;

public class FaceCaptureService : IFaceCaptureService
{
    private readonly IAuthService _authService;
    private readonly ITokenProvider _token;
    private readonly StandInCamera _camera;

    public FaceCaptureService(IAuthService authService, ITokenProvider token, StandInCamera camera)
    {
        _authService = authService;
        _token = token;
        _camera = camera;
    }

    public async Task<StorageFile?> CaptureFaceAsync(CancellationToken cancellationToken = default)
    {
        var modal = new FaceCaptureModal();
        return await ShowAsync(modal, modal.GetResultAsync());
    }

    public async Task RunFaceSessionAsync(Func<StorageFile, Task<FaceCaptureFeedback>> onCaptured, CancellationToken cancellationToken = default)
    {
        var modal = new FaceCaptureModal(onCaptured);
        await ShowAsync(modal, modal.GetSessionAsync());
    }

    /// <summary>
    /// The server answers a face sent without a valid token with the token of the employee whose
    /// registered face it is; that token is kept like a password sign-in's.
    /// </summary>
    public async Task<TokenModel?> TryLoginWithFaceAsync()
    {
        var path = await TakePhotoAsync();
        if (path == null) return null;
        var token = await _authService.LoginWithFaceId(await ReadMediaAsync(path));
        await _token.UpdateToken(token);
        return token;
    }

    /// <summary>
    /// Registers the camera's photo as the signed-in user's face. It runs off the UI thread, so
    /// it takes the photo without the modal.
    /// </summary>
    public async Task LoginAndSaveUserImageAsync()
    {
        await _authService.LoginWithFaceId(await ReadMediaAsync(_camera.TakePhoto()));
    }

    /// <summary>
    /// The path of the portrait the capture modal returns; null when the user cancelled.
    /// </summary>
    protected virtual async Task<string?> TakePhotoAsync() => (await CaptureFaceAsync())?.Path;

    private static async Task<MediaModel> ReadMediaAsync(string path) => new()
    {
        FileBytes = await File.ReadAllBytesAsync(path),
        FullFileName = Path.GetFileName(path),
        Extension = Path.GetExtension(path),
        ContentType = "image/" + Path.GetExtension(path).TrimStart('.'),
    };

    /// <summary>
    /// Shows the modal in a dialog over the window (the sign-in page has no shell) until its task
    /// ends; only the modal's own buttons end it.
    /// </summary>
    private static async Task<T> ShowAsync<T>(FaceCaptureModal modal, Task<T> result)
    {
        modal.Width = 300;
        modal.Height = 400;
        var dialog = new ContentDialog { Content = modal, XamlRoot = App.GetService<Window>().Content.XamlRoot };
        _ = dialog.ShowAsync();
        try
        {
            return await result;
        }
        finally
        {
            dialog.Hide();
        }
    }
}
