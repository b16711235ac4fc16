/*
 * Shows a spinner animated by a storyboard named SpinnderStoryboard from the control template.
 * Changing IsActive calls Run or Stop, which do nothing until OnApplyTemplate finds the storyboard
 * and starts or stops it to match IsActive.
 */
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Controls;
using Uno.Extensions;


namespace NorneVex.Controls;

[Foundation.Register]
public sealed class LornetiaSpinner : Control
{
    /// <summary>
    /// Null until the template supplies the storyboard.
    /// </summary>
    private Storyboard _spinnderStoryboard;

    public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(LornetiaSpinner), new PropertyMetadata(false, OnIsActiveChanged));

    public bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }

    public LornetiaSpinner()
    {
        this.DefaultStyleKey = typeof(LornetiaSpinner);
    }

    protected override void OnApplyTemplate()
    {
        // Direct cast: a same-named part of another type throws; a missing part leaves the spinner
        // inert.
        _spinnderStoryboard = (Storyboard)GetTemplateChild("SpinnderStoryboard");

        // Without a storyboard the state is not synced, and later IsActive changes reach only null
        // checks.
        if (_spinnderStoryboard is not null)
        {
            if (IsActive)
                Run();
            else
                Stop();
        }
    }

    public void Run()
    {
        if (_spinnderStoryboard is not null)
            _spinnderStoryboard.Begin();
    }

    public void Stop()
    {
        if (_spinnderStoryboard is not null)
            _spinnderStoryboard.Stop();
    }

    private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (LornetiaSpinner)d;
        var isActive = (bool)e.NewValue;

        if (isActive)
            control.Run();
        else
            control.Stop();
    }
}
