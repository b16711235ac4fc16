using System;
using AVFoundation;
using CoreFoundation;
using CoreGraphics;
using CoreImage;
using CoreLocation;
using CoreMedia;
using CoreVideo;
using Foundation;
using UIKit;
using Vision;
using NorneVex.Controls.FaceCapture;

#nullable enable
#pragma warning disable CA1416, BI1234

namespace NorneVex.Controls.FaceCapture;

/// <summary>
/// Camera controller for iPhone + Mac Catalyst + Mac Designed-for-iPad.
/// AVFoundation front-camera preview. Face detection via VNDetectFaceLandmarksRequest.
/// On a face that's big enough AND right-angled, captures one frame from the live
/// buffer, encodes JPEG, fires Captured once.
/// </summary>
internal sealed class FaceCameraController
{
    // Thresholds picked to be tight — the user must actually face the
    // camera dead-on, not just be "vaguely present".
    private const float MinFaceWidthRatio = 0.30f;
    private const float MaxHeadAngle      = 18f;
    /// <summary>
    /// The frame count must be reached in a row: any rejected frame resets it to zero through
    /// Reset.
    /// </summary>
    private const int   RequiredGoodFrames = 6;   // ~200 ms at 30 fps for stability

    #region UIView subclass for layout
    /// <summary>
    /// Container view that keeps the AVCaptureVideoPreviewLayer sized to the
    /// view's bounds on every LayoutSubviews.
    /// </summary>
    [Register(nameof(PreviewContainer))]
    sealed class PreviewContainer : UIView
    {
        readonly AVCaptureVideoPreviewLayer _layer;
        /// <summary>
        /// Holds the layer so LayoutSubviews can keep its frame equal to the view bounds.
        /// </summary>
        public PreviewContainer(AVCaptureVideoPreviewLayer layer) { _layer = layer; }
        public override void LayoutSubviews()
        {
            base.LayoutSubviews();
            _layer.Frame = Bounds;
        }
    }
    #endregion

    #region Fields
    readonly PreviewContainer            _previewView;
    readonly AVCaptureVideoPreviewLayer  _previewLayer;
    readonly DispatchQueue               _captureQueue;
    readonly DispatchQueue               _sessionQueue;
    AVCaptureSession                     _session;
    AVCaptureVideoDataOutput             _videoOutput;
    SampleBufferDelegate                 _sampleDelegate;
    CIContext                            _ciContext;
    CVPixelBuffer?                       _latestBuffer;
    readonly object                      _bufferLock = new();

    int     _goodFrames;
    bool    _armed = true;
    bool    _useFront = true;
    bool    _stopped;

    volatile bool _visionBusy;

    bool _continuous;
    /// <summary>
    /// Continuous mode: once the face has been stable long enough, every
    /// capture is passed on without the size check on the encoded frame.
    /// </summary>
    public bool Continuous { set => _continuous = value; }
    #endregion

    #region Events
    public event Action<  FaceCaptureStatus> StatusChanged;
    public event Action<  string             > Captured;
    public event Action<  string             > Failed;

    public UIView PreviewView { get; }
    #endregion

    #region Constructors
    public FaceCameraController()
    {
        // Resize stretches the video to the layer bounds without keeping the aspect ratio.
        _previewLayer = new AVCaptureVideoPreviewLayer { VideoGravity = AVLayerVideoGravity.Resize };
        _previewView  = new PreviewContainer(_previewLayer) { BackgroundColor = UIColor.Black };
        _previewView.Layer.AddSublayer(_previewLayer);
        // Bounds are still empty here; PreviewContainer resizes the layer on each layout pass.
        _previewLayer.Frame = _previewView.Bounds;
        PreviewView   = _previewView;

        _captureQueue = new DispatchQueue("lornetia.face.capture");
        _sessionQueue = new DispatchQueue("lornetia.face.session");
        _ciContext    = CIContext.FromOptions(new CIContextOptions { UseSoftwareRenderer = false });

        // Runs on the session queue after construction, so handlers attached right after the
        // constructor receive Failed.
        _sessionQueue.DispatchAsync(ConfigureSession);
    }
    #endregion

    #region Methods
    void ConfigureSession()
    {
        _session = new AVCaptureSession { SessionPreset = AVCaptureSession.PresetHigh };
        _previewLayer.Session = _session;

        var video = AVMediaTypes.Video.GetConstant()?.ToString();

        AVCaptureDevice? device;
        if (_useFront)
        {
            // Mac Catalyst / Mac with no front camera: fall back to back/external device.
            device = AVCaptureDevice.GetDefaultDevice(AVCaptureDeviceType.BuiltInWideAngleCamera, video, AVCaptureDevicePosition.Front)
                  ?? AVCaptureDevice.GetDefaultDevice(AVCaptureDeviceType.ExternalUnknown, video, AVCaptureDevicePosition.Unspecified)
                  ?? AVCaptureDevice.GetDefaultDevice(AVCaptureDeviceType.BuiltInWideAngleCamera, video, AVCaptureDevicePosition.Unspecified);
        }
        else
        {
            device = AVCaptureDevice.GetDefaultDevice(AVCaptureDeviceType.BuiltInWideAngleCamera, video, AVCaptureDevicePosition.Back)
                  ?? AVCaptureDevice.GetDefaultDevice(AVCaptureDeviceType.ExternalUnknown, video, AVCaptureDevicePosition.Unspecified)
                  ?? AVCaptureDevice.GetDefaultDevice(AVCaptureDeviceType.BuiltInWideAngleCamera, video, AVCaptureDevicePosition.Unspecified);
        }

        if (device == null)
        {
            // Returns with no running session; SwitchCamera will retry with the other position.
            Failed?.Invoke("No camera available on this device.");
            return;
        }

        try
        {
            var input = new AVCaptureDeviceInput(device, out var error);
            if (error != null)
            {
                Failed?.Invoke(error.LocalizedDescription);
                return;
            }

            // An input or output that can't be added is skipped silently, so the session may run
            // with no frames.
            if (_session.CanAddInput(input)) _session.AddInput(input);

            // Vision detection via AVCaptureVideoDataOutput.
            _videoOutput = new AVCaptureVideoDataOutput
            {
                AlwaysDiscardsLateVideoFrames = true,
                WeakVideoSettings = new CVPixelBufferAttributes { PixelFormatType = CVPixelFormatType.CV32BGRA }.Dictionary
            };
            _sampleDelegate = new SampleBufferDelegate(this);
            _videoOutput.SetSampleBufferDelegateQueue(_sampleDelegate, _captureQueue);
            if (_session.CanAddOutput(_videoOutput)) _session.AddOutput(_videoOutput);

            var vconn = _videoOutput.ConnectionFromMediaType(AVMediaTypes.Video.GetConstant()!);
            if (vconn is not null &&
                UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone &&
                vconn.SupportsVideoOrientation)
            {
                vconn.VideoOrientation = AVCaptureVideoOrientation.Portrait;
            }

            // Set the preview orientation as soon as the connection is reachable;
            // if the connection isn't available yet, it gets set after
            // StartRunning below.
            var conn = _previewLayer.Connection;
            if (conn is not null &&
                UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone &&
                conn.SupportsVideoOrientation)
            {
                conn.VideoOrientation = AVCaptureVideoOrientation.Portrait;
            }

            _session.StartRunning();

            // The connection may only exist once the session runs, so portrait is applied again
            // here.
            if (_previewLayer.Connection is { } conn2 &&
                UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Phone &&
                conn2.SupportsVideoOrientation)
            {
                conn2.VideoOrientation = AVCaptureVideoOrientation.Portrait;
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine($"Camera configuration failed: {ex.Message}");
            Failed?.Invoke(ex.Message);
        }
    }
    #endregion

    /// <summary>Toggle front/back. Reconfigures session.</summary>
    public void SwitchCamera()
    {
        // On the session queue so stopping, reconfiguring and restarting never overlap with Stop.
        _sessionQueue.DispatchAsync(() =>
        {
            _useFront = !_useFront;
            // Clears the old camera's frame so Capture cannot encode it after the switch.
            lock (_bufferLock) { _latestBuffer = null; }
            _goodFrames = 0;
            _session?.StopRunning();
            ConfigureSession();
            // ConfigureSession already starts the session; this call has no effect when it is
            // already running.
            _session?.StartRunning();
        });
    }

    public void Stop()
    {
        // Set at once so frame callbacks and pending counts stop before the session has actually
        // stopped.
        _stopped = true;
        _sessionQueue.DispatchAsync(() => _session?.StopRunning());
    }

    #region Frame callback (Vision face detection via AVCaptureVideoDataOutput)
    internal void OnSample(CMSampleBuffer sampleBuffer)
    {
        if (_stopped || !_armed) return;
        // Only one Vision request runs at a time; frames arriving meanwhile are dropped, so the
        // good-frame count advances at most once per finished request.
        if (_visionBusy) return;                       // drop frame while previous Vision is still running
        CVPixelBuffer? pb;
        try { pb = sampleBuffer.GetImageBuffer() as CVPixelBuffer; }
        catch { return; }
        if (pb == null) return;

        // Kept under the lock because Capture reads this buffer on the main queue while this
        // callback runs on the capture queue.
        lock (_bufferLock) { _latestBuffer?.Dispose(); _latestBuffer = pb; }

        // Cleared in the completion handler, or in the catch if Perform throws, so a failed
        // request never blocks later frames.
        _visionBusy = true;
        var request = new VNDetectFaceLandmarksRequest((req, err) =>
        {
            _visionBusy = false;
            try { HandleFaces((req as VNDetectFaceLandmarksRequest)?.GetResults<VNFaceObservation>()); }
            catch {}
        });
        var handler = new VNImageRequestHandler(pb, new VNImageOptions());
        try { handler.Perform(new VNRequest[] { request }, out var err); }
        catch { _visionBusy = false; }
    }

    void HandleFaces(VNFaceObservation[]? faces)
    {
        // Raised for every processed frame, even with no faces; it is queued before the Reset
        // status below, so the Reset status arrives second on the main queue.
        DispatchQueue.MainQueue.DispatchAsync(() => RaiseStatus(FaceCaptureStatus.FaceDetected));

        if (faces == null || faces.Length == 0)
        {
            Reset(FaceCaptureStatus.LookAtCamera);
            return;
        }

        // Use the landmarks confidence as the "is a real face" signal.
        var big = System.Linq.Enumerable.FirstOrDefault(faces, f =>
            (f.Landmarks?.Confidence ?? 0) > 0.5f);

        if (big == null)
        {
            Reset(FaceCaptureStatus.MoveCloser);
            return;
        }

        var w = (float)big.BoundingBox.Width;
        // BoundingBox is normalized to the image, so 0.30 means the face spans at least 30% of the
        // frame width.
        if (w < MinFaceWidthRatio)
        {
            Reset(FaceCaptureStatus.MoveCloser);
            return;
        }

        // Roll + pitch + yaw within MaxHeadAngle degrees of center (Vision reports radians).
        // A face box that is clearly taller than wide is not frontal — refuse to capture.
        var box     = big.BoundingBox!;
        // Vision reports angles in radians; a missing angle counts as 0, which passes the check.
        // Example: 0.2 rad is about 11.5 degrees, inside the 18 degree limit.
        var roll    = (big.Roll?.FloatValue  ?? 0) * 180f / MathF.PI;
        var pitch   = (big.Pitch?.FloatValue ?? 0) * 180f / MathF.PI;
        var yaw     = (big.Yaw?.FloatValue   ?? 0) * 180f / MathF.PI;
        var rollOk  = Math.Abs(roll)  < MaxHeadAngle;
        var pitchOk = Math.Abs(pitch) < MaxHeadAngle;
        var yawOk   = Math.Abs(yaw)   < MaxHeadAngle;
        // Example: a box 0.40 tall must be at least 0.38 wide to pass.
        var boxUprightOk = box.Width >= box.Height * 0.95f;   // square-ish or wider than tall (face frontal)
        if (!rollOk || !pitchOk || !yawOk || !boxUprightOk)
        {
            Reset(FaceCaptureStatus.LookAtCamera);
            return;
        }

        // Count stable frames on main thread, then capture.
        DispatchQueue.MainQueue.DispatchAsync(() =>
        {
            // Counted on the main queue, and re-checks _armed and _stopped because Stop may have
            // run since this frame was analysed.
            if (++_goodFrames >= RequiredGoodFrames && _armed && !_stopped)
            {
                RaiseStatus(FaceCaptureStatus.Capturing);
                // Capture encodes whatever buffer is latest at this moment, which may be newer
                // than the frame that passed the checks.
                Capture();
            }
        });
    }

    void Capture()
    {
        try
        {
            string? fullB64 = null;
            lock (_bufferLock)
            {
                if (_latestBuffer != null)
                {
                    // The encode runs inside the lock so SwitchCamera cannot clear the buffer
                    // mid-conversion.
                    using var ci = CIImage.FromImageBuffer(_latestBuffer);
                    using var cg = _ciContext.CreateCGImage(ci, ci.Extent);
                    if (cg != null)
                    {
                        using var ui = UIImage.FromImage(cg);
                        fullB64 = ui.AsJPEG(0.92f).GetBase64EncodedString(NSDataBase64EncodingOptions.None);
                    }
                }
            }

            // In continuous mode Captured fires even when fullB64 is null because no buffer was
            // available.
            if (_continuous)
            {
                Captured?.Invoke(fullB64);
                return;   // Stop reported on main after capture completes
            }
            // A base64 string longer than 4096 characters is taken as a real image; a shorter or
            // null result restarts the stable-frame count.
            if (fullB64 != null && fullB64.Length > 4096)        // ≥4 KB — looks usable
            {
                _armed = false;
                Captured?.Invoke(fullB64);
                return;   // Stop reported on main after capture completes
            }

            Reset(FaceCaptureStatus.LookAtCamera);
        }
        catch (Exception ex)
        {
            // Status goes through the main queue, but Failed fires on the caller's thread.
            DispatchQueue.MainQueue.DispatchAsync(() => StatusChanged?.Invoke(FaceCaptureStatus.Error));
            Failed?.Invoke(ex.Message);
        }
    }

    void Reset(FaceCaptureStatus status)
    {
        _goodFrames = 0;
        DispatchQueue.MainQueue.DispatchAsync(() => RaiseStatus(status));
    }

    void RaiseStatus(FaceCaptureStatus status) => StatusChanged?.Invoke(status);
    #endregion

    #region Helper types: AVCaptureVideoDataOutputSampleBufferDelegate bridge
    /// <summary>
    /// Concrete AV delegate that pushes frames back into the FaceCameraController
    /// for the Vision face-detection path.
    /// </summary>
    sealed class SampleBufferDelegate : AVCaptureVideoDataOutputSampleBufferDelegate
    {
        readonly FaceCameraController _owner;
        public SampleBufferDelegate(FaceCameraController owner) => _owner = owner;
        public override void DidOutputSampleBuffer(AVCaptureOutput captureOutput, CMSampleBuffer sampleBuffer, AVCaptureConnection connection)
        {
            try { _owner.OnSample(sampleBuffer); }
            finally { sampleBuffer.Dispose(); }
        }
    }
    #endregion
}
