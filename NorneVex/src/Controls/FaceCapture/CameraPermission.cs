/*
 * Checks video capture authorization through AVFoundation and, unless access is already
 * authorized, requests it and completes with the answer.
 */
using AVFoundation;
using NorneVex.Collections;
using NorneVex.Extensions;
using NorneVex.Helpers;
using NorneVex.Models;
using NorneVex.Validation;
using SkiaSharp;

namespace NorneVex.Controls.FaceCapture;

internal static class CameraPermission
{
    public static Task<bool> EnsureGrantedAsync()
    {
        var status = AVCaptureDevice.GetAuthorizationStatus(AVAuthorizationMediaType.Video);
        if (status == AVAuthorizationStatus.Authorized)
            return Task.FromResult(true);

        // Any status other than Authorized, including a denied one, goes through
        // RequestAccessForMediaType, whose callback completes this task.
        var tcs = new TaskCompletionSource<bool>();

        AVCaptureDevice.RequestAccessForMediaType(AVAuthorizationMediaType.Video, granted => tcs.TrySetResult(granted));

        return tcs.Task;
    }
}
