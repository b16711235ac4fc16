using Windows.Storage;
using NorneVex.Controls.FaceCapture;
using NorneVex.Interfaces;
using Microsoft.UI.Xaml;

namespace NorneVex.Services;

public class FaceCaptureService : IFaceCaptureService
{
    public async Task<StorageFile?> CaptureFaceAsync(Func<StorageFile, Task<FaceCaptureFeedback>> onCaptured)
    {
        var modal = new FaceCaptureModal
        {
            OnFaceCaptured = async file => await onCaptured(file),
            ModalSize = new(Width: 300, Height: 400)
        };
        
        // Disposes the modal before hiding it so capture resources are released even when closed
        // without a result.
        modal.OnCloseCommand = new RelayCommand<FrameworkElement>(async _ =>
        {
            await modal.DisposeAsync();
            ModalService.Instance.Hide();
        });

        // Clicking outside cannot close the modal; only the close command ends it.
        ModalService.Instance.Show(modal, new ModalSettings()
        {
            Type = ModalDisplayType.LargeWithDim,
            MaxWidth = 300,
            CanClosableByClickOutside = false
        });

        // Completes when the modal produces its result, which may be null.
        return await modal.GetResultAsync();
    }
}
