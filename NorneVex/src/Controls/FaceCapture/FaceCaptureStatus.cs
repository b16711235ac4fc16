using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.Controls.FaceCapture;

public enum FaceCaptureStatus
{
    /// <summary>
    /// Zero is the default, so an unset status reads as Initializing.
    /// </summary>
    Initializing = 0,
    NoFace = 1,
    MultipleFaces = 2,
    MoveCloser = 3,
    Adjust = 4,
    Hold = 5,
    Capturing = 6,
    Failed = 7,
}

/// <summary>
/// What the capture modal shows for a status: the guide oval once a face is in view (green when
/// it holds still), otherwise the prompt.
/// </summary>
public static class FaceCaptureStatusExtensions
{
    extension(FaceCaptureStatus status)
    {
        public bool CanCapture => status is FaceCaptureStatus.Adjust or FaceCaptureStatus.Hold or FaceCaptureStatus.Capturing;

        public bool Ready => status is FaceCaptureStatus.Hold or FaceCaptureStatus.Capturing;

        public string Prompt => status switch
        {
            FaceCaptureStatus.Initializing => AppResources.FaceCapture_Preparing,
            FaceCaptureStatus.Failed => AppResources.FaceCapture_CameraError,
            _ => AppResources.ResourceManager.GetString("FaceCapture_" + status),
        };
    }
}
