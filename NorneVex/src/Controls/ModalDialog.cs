/*
 * Hosts content as a modal overlay whose Visibility follows IsOpen, starting collapsed. ShowDialog
 * sets Content and opens; CloseDialog hides, clears Content and raises OnModalClosed, and a
 * backdrop tap calls it when DismissOnBackground is true. Setting IsOpen to false directly only
 * hides. When the template is applied, keyboard focus goes to the first focusable element in the
 * content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Controls;

public sealed partial class ModalDialog : ContentControl
{
    public event EventHandler OnModalClosed;

    // IsOpen
    public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(ModalDialog), new PropertyMetadata(false, OnIsOpenPropertyChanged));
    public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

    // DismissOnBackground
    public static readonly DependencyProperty DismissOnBackgroundProperty = DependencyProperty.Register("DismissOnBackground", typeof(bool), typeof(ModalDialog), new PropertyMetadata(false));
    public bool DismissOnBackground { get => (bool)GetValue(DismissOnBackgroundProperty); set => SetValue(DismissOnBackgroundProperty, value); }

    // CloseCommand
    public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register("CloseCommand", typeof(ICommand), typeof(ModalDialog), new PropertyMetadata(null));
    public ICommand CloseCommand { get => (ICommand)GetValue(CloseCommandProperty); set => SetValue(CloseCommandProperty, value); }

    public ModalDialog()
    {
        this.DefaultStyleKey = typeof(ModalDialog);
        // Set here because IsOpen's default false never fires its change callback.
        Visibility = Visibility.Collapsed;
    }

    protected override void OnApplyTemplate()
    {
        // Optional part: without a Border named backdrop, taps cannot close the dialog.
        if (GetTemplateChild("backdrop") is Border backdrop)
        {
            backdrop.Tapped += (_, __) => OnBackdropClicked();
        }

        if (Content is not null)
        {
            var contentItems = new List<object>();

            // Each listed type is an IEnumerable, so a string Content is split into characters,
            // which the DependencyObject check then skips.
            if (Content is not (ICollection or IEnumerable or IList or System.Collections.IDictionary))
            {
                contentItems.Add(Content);
            }
            else
            {
                foreach (var item in (IEnumerable)Content)
                {
                    contentItems.Add(item);
                }
            }

            foreach (var item in contentItems)
            {
                if (item is not DependencyObject)
                {
                    continue;
                }

                // The first item containing a focusable element takes focus and the search stops;
                // items without one are passed over.
                if (FocusManager.FindFirstFocusableElement((DependencyObject)item) is FrameworkElement focusableChild)
                {
                    focusableChild.Focus(FocusState.Programmatic);
                    return;
                }
            }
        }
    }



    /// <summary>
    /// Shows the control in the dialog.
    /// </summary>
    public void ShowDialog(UIElement control)
    {
        // Focus is moved only in OnApplyTemplate, so content given here after the template is
        // applied is not focused by this class.
        Content = control;
        IsOpen = true;
    }

    /// <summary>
    /// Hides the dialog and raises OnModalClosed.
    /// </summary>
    public void CloseDialog()
    {
        // Hides, then drops Content, then notifies, so handlers see a closed, empty dialog.
        IsOpen = false;
        Content = null;
        OnModalClosed?.Invoke(this, EventArgs.Empty);
    }

    private void OnBackdropClicked()
    {
        if (DismissOnBackground)
            CloseDialog();
    }

    /// <summary>
    /// Handles the property changed event of IsOpen
    /// </summary>
    private static void OnIsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ModalDialog)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
    }
}
