/*
 * Hosts a camera preview and produces a face portrait in one of two modes fixed at construction:
 * single-capture completes one task with the file, or null on cancel, while continuous mode passes
 * every capture to a callback and completes a session task when the user ends. On Loaded it builds
 * a FaceCameraController around PreviewHost with status, capture and failure callbacks and starts
 * it, and Unloaded stops it. Controller callbacks reach XAML elements only through RunOnUi. A
 * shared _completed flag lets completion happen once and stops later failure text and toasts from
 * appearing.
 */
using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using NorneVex.Interfaces;
using Windows.Storage;
using Windows.UI;

namespace NorneVex.Controls.FaceCapture
{
    // In continuous mode each captured portrait is handed to the onCaptured callback.
    // While waiting on a decision the modal overlays the live frame with a progress
    // indicator and keeps the camera running.
    public sealed partial class FaceCaptureModal : UserControl
    {
        /// <summary>
        /// Grey strokes the guide oval while not ready or during a submission; Green marks a ready
        /// status.
        /// </summary>
        private static readonly Color Grey = Color.FromArgb(255, 158, 158, 158);
        private static readonly Color Amber = Color.FromArgb(255, 255, 204, 0);
        private static readonly Color Green = Color.FromArgb(255, 76, 175, 80);
        /// <summary>
        /// Toast backgrounds: red when the feedback is an error, green otherwise.
        /// </summary>
        private static readonly Color ToastGreen = Color.FromArgb(0xFF, 0x2E, 0x7D, 0x32);
        private static readonly Color ToastRed = Color.FromArgb(0xFF, 0xC6, 0x28, 0x28);

        private readonly bool _continuous;
        private readonly Func<StorageFile, Task<FaceCaptureFeedback>> _onCaptured;
        private readonly TaskCompletionSource<StorageFile> _tcs = new();
        private readonly TaskCompletionSource<bool> _sessionTcs = new();
        /// <summary>
        /// Bumped for every toast so that an older hide timer sees a newer token and leaves the
        /// current toast visible.
        /// </summary>
        private int _toastToken;
        /// <summary>
        /// Counts overlapping submissions: two captures raise it to 2, the first finishing drops it
        /// to 1 with the overlay still shown, and the second drops it to 0 and hides it.
        /// </summary>
        private int _submitsInFlight;

        private FaceCameraController _controller;
        /// <summary>
        /// Set once by Complete or EndSession; afterwards both return early, OnFailed stops writing
        /// status text and late submission results show no toast.
        /// </summary>
        private bool _completed;

        public FaceCaptureModal()
            : this(false, null)
        {
        }

        public FaceCaptureModal(Func<StorageFile, Task<FaceCaptureFeedback>> onCaptured)
            : this(true, onCaptured)
        {
        }

        /// <summary>
        /// Single-capture passes false with a null callback; continuous passes true with the
        /// caller's callback.
        /// </summary>
        private FaceCaptureModal(bool continuous, Func<StorageFile, Task<FaceCaptureFeedback>> onCaptured)
        {
            this.InitializeComponent();
            this._continuous = continuous;
            this._onCaptured = onCaptured;
            // The camera starts only once loaded, because the controller needs the app window and
            // the PreviewHost element.
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        /// <summary>
        /// Single-capture mode: the captured portrait, or null when cancelled.
        /// </summary>
        public Task<StorageFile> GetResultAsync() => this._tcs.Task;

        /// <summary>
        /// Continuous mode: completes when the user ends the session.
        /// </summary>
        public Task<bool> GetSessionAsync() => this._sessionTcs.Task;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var window = App.GetService<Window>();
            // Without a window no controller is created, so the reason stays on screen; cancel
            // still works because Stop is null-conditional.
            if (window is null)
            {
                this.OnFailed("No application window is available for camera access.");
                return;
            }

            this._controller = new FaceCameraController(window, this.PreviewHost, this.OnStatusChanged, this.OnCaptured, this.OnFailed);
            // The start task is not awaited; problems come back through the OnFailed callback
            // handed to the controller.
            _ = this._controller.StartAsync();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e) => this._controller?.Stop();

        private void OnStatusChanged(FaceCaptureStatus status)
        {
            this.RunOnUi(() =>
            {
                // A capturable status shows the oval and hides the prompt, otherwise the prompt
                // replaces the oval; Ready only chooses the stroke colour.
                this.GuideOval.Visibility = status.CanCapture ? Visibility.Visible : Visibility.Collapsed;
                this.StatusText.Visibility = status.CanCapture ? Visibility.Collapsed : Visibility.Visible;
                this.GuideOval.Stroke = new SolidColorBrush(status.Ready ? Green : Grey);
                this.StatusText.Text = status.Prompt;
            });
        }

        private void OnCaptured(string path)
        {
            if (this._continuous)
            {
                // The async lambda is passed as a plain action, so RunOnUi returns without waiting
                // and submissions can overlap.
                this.RunOnUi(async () => await this.SubmitAsync(path));
            }
            else
            {
                this.RunOnUi(async () => await this.CompleteWithFileAsync(path));
            }
        }

        // Continuous mode: hands the portrait to the callback and reports its verdict as a toast.
        private async Task SubmitAsync(string path)
        {
            this.BeginSubmit();
            try
            {
                var file = await StorageFile.GetFileFromPathAsync(path);
                FaceCaptureFeedback feedback = await this._onCaptured(file);

                // The session may have ended while the callback was awaited; the verdict is then
                // dropped.
                if (this._completed)
                {
                    return;
                }
                // A null or empty Message means the callback wants no toast.
                if (!string.IsNullOrEmpty(feedback.Message))
                {
                    this.ShowToast(feedback.Message!, feedback.IsError);
                }
            }
            catch (Exception e)
            {
                // Errors from the file lookup or the callback become status text, and the finally
                // block still decrements the counter.
                this.OnFailed("Capture callback failed: " + e.Message);
            }
            finally
            {
                this.EndSubmit();
            }
        }

        // Single-capture mode: returns the captured portrait to the caller.
        private async Task CompleteWithFileAsync(string path)
        {
            try
            {
                var file = await StorageFile.GetFileFromPathAsync(path);
                // A capture that arrives after cancel does nothing, because Complete returns early
                // once _completed is set.
                this.Complete(file);
            }
            catch (Exception e)
            {
                this.OnFailed("Capture failed: " + e.Message);
            }
        }

        private void BeginSubmit()
        {
            // The overlay hides the prompt and greys the oval while the callback decides.
            this._submitsInFlight++;
            this.RunOnUi(() =>
            {
                this.GuideOval.Stroke = new SolidColorBrush(Grey);
                this.StatusText.Visibility = Visibility.Collapsed;
                this.SubmitOverlay.Visibility = Visibility.Visible;
            });
        }

        private void EndSubmit()
        {
            this._submitsInFlight--;
            // Only the last outstanding submission hides the overlay.
            if (this._submitsInFlight > 0)
            {
                return;
            }
            this.RunOnUi(() =>
            {
                this.SubmitOverlay.Visibility = Visibility.Collapsed;
            });
        }

        private void OnFailed(string reason)
        {
            this.RunOnUi(() =>
            {
                // Checked inside the queued action, so a failure queued before completion but run
                // after it is ignored.
                if (this._completed)
                {
                    return;
                }
                this.StatusText.Visibility = Visibility.Visible;
                this.StatusText.Text = reason;
            });
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e) => this.EndOrCancel();

        private void OnSwitchClicked(object sender, RoutedEventArgs e) => _ = this._controller?.SwitchCameraAsync();

        private void EndOrCancel()
        {
            if (this._continuous)
            {
                this.EndSession();
            }
            else
            {
                this.Complete(null);
            }
        }

        // Completes the single-capture task.
        private void Complete(StorageFile file)
        {
            if (this._completed)
            {
                return;
            }
            this._completed = true;
            // The camera is stopped as soon as the result is decided, before the waiting task is
            // released.
            this._controller?.Stop();
            this._tcs.TrySetResult(file);
        }

        // Continuous mode: completes the session task with true.
        private void EndSession()
        {
            if (this._completed)
            {
                return;
            }
            this._completed = true;
            this._controller?.Stop();
            this._sessionTcs.TrySetResult(true);
        }

        private void ShowToast(string message, bool isError)
        {
            this.RunOnUi(() =>
            {
                // The token changes inside the UI action, so the increment and the comparison in
                // HideToastAfterAsync both run on the UI thread.
                this._toastToken++;
                var token = this._toastToken;

                this.ToastText.Text = message;
                this.ToastBorder.Background = new SolidColorBrush(isError ? ToastRed : ToastGreen);
                this.ToastBorder.Visibility = Visibility.Visible;

                _ = this.HideToastAfterAsync(token);
            });
        }

        private async Task HideToastAfterAsync(int token)
        {
            // Toast A at 0s gets token 1 and toast B at 3s gets token 2; at 4s A's timer finds 2
            // and leaves B, and at 7s B's timer hides it.
            await Task.Delay(4000);
            this.RunOnUi(() =>
            {
                if (this._toastToken == token)
                {
                    this.ToastBorder.Visibility = Visibility.Collapsed;
                }
            });
        }

        private void RunOnUi(System.Action action)
        {
            var dispatcher = this.DispatcherQueue;
            // Runs inline when there is no dispatcher or the caller is already on the UI thread;
            // otherwise it is queued without waiting, and a failed enqueue is ignored.
            if (dispatcher is not null && !dispatcher.HasThreadAccess)
            {
                _ = dispatcher.TryEnqueue(() => action());
            }
            else
            {
                action();
            }
        }
    }
}
