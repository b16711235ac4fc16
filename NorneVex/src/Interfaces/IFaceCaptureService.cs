using Lornetia.MobileApp.Shared;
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
	/// <summary>
	/// Signs in with a captured face; null when no face matched.
	/// </summary>
	Task<TokenModel?> TryLoginWithFaceAsync();
	/// <summary>
	/// Keeps an image of the signed-in user for later face sign-in.
	/// </summary>
	Task LoginAndSaveUserImageAsync();
}
