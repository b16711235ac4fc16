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
