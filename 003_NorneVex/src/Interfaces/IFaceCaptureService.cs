using Windows.Storage;

namespace NorneVex.Interfaces;

/// <summary>
/// Captures face images, either once or over a feedback-driven session.
/// </summary>
public interface IFaceCaptureService
{
	Task<StorageFile?> CaptureFaceAsync(CancellationToken cancellationToken = default);
	/// <summary>
	/// Each captured file is handed to onCaptured, whose feedback steers the session.
	/// </summary>
	Task RunFaceSessionAsync(Func<StorageFile, Task<FaceCaptureFeedback>> onCaptured, CancellationToken cancellationToken = default);
}
