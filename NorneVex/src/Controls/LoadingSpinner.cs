/*
 * Shows a spinner animated by a storyboard named BlinkingStoryBoard from the control template.
 * IsActive drives it: its change callback calls Run or Stop, and OnApplyTemplate repeats that
 * choice once the storyboard is found, so a value set before the template loads still takes
 * effect. Until then Run and Stop leave the animation alone.
 */
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Controls;


namespace NorneVex.Controls;

/// <summary>
/// <see cref="LoadingSpinner"/> is a control that shows a spinner element.
/// </summary>
public sealed class LoadingSpinner : Control
{
    /// <summary>
    /// Null until OnApplyTemplate finds the storyboard; also exposed read-only through Storyboard.
    /// </summary>
    private Storyboard _rotationStoryBoard;
    /// <summary>
    /// Cleared by any Run call, even one with no storyboard to start.
    /// </summary>
    private bool _isRunFirstTime = true;

    public Storyboard Storyboard => _rotationStoryBoard;

    public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(LoadingSpinner), new PropertyMetadata(false, OnIsActiveChanged));

    public bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }

    /// <summary>
    /// Name of the animation asset to show; no animation files ship yet, so the template draws a plain ring.
    /// </summary>
    public static readonly DependencyProperty LoadingSourceProperty = DependencyProperty.Register("LoadingSource", typeof(string), typeof(LoadingSpinner), new PropertyMetadata(null));

    public string LoadingSource { get => (string)GetValue(LoadingSourceProperty); set => SetValue(LoadingSourceProperty, value); }

    /// <summary>
    /// Creates a new <see cref="LoadingSpinner"/> instance.
    /// </summary>
    public LoadingSpinner()
    {
        this.DefaultStyleKey = typeof(LoadingSpinner);
    }

    protected override void OnApplyTemplate()
    {
        // Direct cast: a part with this name but of another type throws rather than giving null.
        _rotationStoryBoard = (Storyboard)GetTemplateChild("BlinkingStoryBoard");

        if (_rotationStoryBoard != null)
        {
            if (IsActive)
                Run();
            else
                Stop();
        }
        else
        {
            // With no storyboard, Run and Stop both skip the animation, so this branch only clears
            // _isRunFirstTime on an active first pass.
            if (IsActive && _isRunFirstTime)
                Run();
            else
                Stop();
        }
    }

    public void Run()
    {
        _isRunFirstTime = false;
        if (_rotationStoryBoard is not null)
            _rotationStoryBoard.Begin();
    }

    public void Stop()
    {
        if (_rotationStoryBoard is not null)
            _rotationStoryBoard.Stop();
    }

    private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (LoadingSpinner)d;
        var isActive = (bool)e.NewValue;

        if (isActive)
            control.Run();
        else
            control.Stop();
    }
}
