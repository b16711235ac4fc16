using Microsoft.UI.Xaml.Media.Imaging;
using Stubs.Devices;

namespace NorneVex.Controls.FaceCapture;

/// <summary>
/// Desktop camera controller (FaceCameraController.cs is the iOS one, on AVFoundation and Vision;
/// Uno's X11 runtime has no camera): the camera stand-in's photo is shown in the preview and, after
/// a moment held still, handed on as the captured portrait.
/// </summary>
internal sealed class FaceCameraController
{
    private readonly Border _previewHost;
    private readonly Action<FaceCaptureStatus> _statusChanged;
    private readonly Action<string> _captured;
    private readonly Action<string> _failed;
    private bool _stopped;

    public FaceCameraController(Window window, Border previewHost, Action<FaceCaptureStatus> statusChanged, Action<string> captured, Action<string> failed)
    {
        _previewHost = previewHost;
        _statusChanged = statusChanged;
        _captured = captured;
        _failed = failed;
    }

    public async Task StartAsync()
    {
        _stopped = false;
        _statusChanged(FaceCaptureStatus.Initializing);
        try
        {
            var path = App.GetService<StandInCamera>().TakePhoto();
            _previewHost.Child = new Image { Source = new BitmapImage(new Uri(path)), Stretch = Stretch.UniformToFill };
            _statusChanged(FaceCaptureStatus.Hold);
            await Task.Delay(TimeSpan.FromSeconds(1));
            if (_stopped) return;
            _statusChanged(FaceCaptureStatus.Capturing);
            _captured(path);
        }
        catch (Exception ex)
        {
            _statusChanged(FaceCaptureStatus.Failed);
            _failed(ex.Message);
        }
    }

    /// <summary>
    /// The stand-in has one camera: it takes the photo again.
    /// </summary>
    public Task SwitchCameraAsync() => StartAsync();

    public void Stop() => _stopped = true;
}
