using NorneVex.Controls;

namespace NorneVex;

/// <summary>
/// Toasts and dialogs shown in a "ToastViewContainer" panel of the popup root; not yet in the build:
/// no XAML holds that panel, and ToastView and VisualTreeExtension exist nowhere.
/// </summary>
public sealed partial class Shell
{
    public async Task ShowToast(Control element, bool dismissOnClick)
    {
        // Toasts are added to a shared panel found by name in the popup root, and the cast fails
        // if that element is not a StackPanel.
        var toastContainer = (StackPanel)VisualTreeExtension.FindControlInPopupRoot(Uno.UI.Helpers.WindowHelper.WindowContent, "ToastViewContainer");
        toastContainer.Children.Add(element);

        // Only toasts that dismiss on click are handed to ToastView; other toasts stay in the
        // container.
        if (dismissOnClick)
            await ToastView.ShowToast(toastContainer, element);
    }

    public async Task ShowDialog(Control element, bool dismissOnClick)
    {
        var toastContainer = (StackPanel)VisualTreeExtension.FindControlInPopupRoot(Uno.UI.Helpers.WindowHelper.WindowContent, "ToastViewContainer");
        toastContainer.Children.Add(element);

        if (dismissOnClick)
            await ModalDialog.ShowDialog(toastContainer, element);
    }
}
