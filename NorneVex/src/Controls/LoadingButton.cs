using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Controls;


namespace NorneVex.Controls;

/// <summary>
/// An extended button with loading animation
/// </summary>
public sealed class LoadingButton : Button
{
    public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register("IsLoading", typeof(bool), typeof(LoadingButton), new PropertyMetadata(false, OnIsLoadingPropertyChanged));

    public bool IsLoading { get => (bool)GetValue(IsLoadingProperty); set => SetValue(IsLoadingProperty, value); }

    private object _contentBeforeLoading;

    /// <summary>
    /// Creates a new <see cref="LoadingButton"/> instance.
    /// </summary>
    public LoadingButton()
    {
        // Points default style lookup at this type, so the template comes from the LoadingButton
        // style rather than the Button style.
        this.DefaultStyleKey = typeof(LoadingButton);
    }

    private static void OnIsLoadingPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
    {
        var button = (LoadingButton)dependencyObject;
        var newValue = (bool)args.NewValue;
        // Replaces the whole content. Any content set before loading is kept and is
        // brought back when IsLoading returns to false.
        if (newValue)
        {
            button._contentBeforeLoading = button.Content;
            button.Content = new LoadingSpinner();
        }
        else
        {
            button.Content = button._contentBeforeLoading;
            button._contentBeforeLoading = null;
        }
    }
}
