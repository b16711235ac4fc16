/*
 * Wraps an AnimatedVisualPlayer template part named Player, exposing Source, AutoPlay and IsLoop
 * as dependency properties that share one OnPropertyChanged callback. OnApplyTemplate resets the
 * inner player's AutoPlay and PlaybackRate, copies AutoPlay across, awaits UpdateSourceAsync and
 * then, only when AutoPlay is true, awaits PlayAsync with 0, 1 and IsLoop.
 */
using Microsoft.UI.Xaml;
using System;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Controls;

[Foundation.Register]
public sealed partial class LottiePlayer : Control
{
    private AnimatedVisualPlayer _player;
    private bool _isPlaying;

    public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LottiePlayer), new PropertyMetadata(null, OnPropertyChanged));
    public string Source { get => (string)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

    public static readonly DependencyProperty AutoPlayProperty = DependencyProperty.Register("AutoPlay", typeof(bool), typeof(LottiePlayer), new PropertyMetadata(false, OnPropertyChanged));
    public bool AutoPlay { get => (bool)GetValue(AutoPlayProperty); set => SetValue(AutoPlayProperty, value); }

    // ----------------------------------
    //  Public Properties
    // ----------------------------------
    public static readonly DependencyProperty IsLoopProperty = DependencyProperty.Register("IsLoop", typeof(bool), typeof(LottiePlayer), new PropertyMetadata(false, OnPropertyChanged));
    public bool IsLoop { get => (bool)GetValue(IsLoopProperty); set => SetValue(IsLoopProperty, value); }

    public LottiePlayer()
    {
        this.DefaultStyleKey = typeof(LottiePlayer);
    }

    /// <summary>
    /// As async void, this returns to the framework at the first await and finishes later.
    /// </summary>
    protected override async void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // No null check: the lines below need an AnimatedVisualPlayer named Player in the
        // template.
        _player = (AnimatedVisualPlayer)GetTemplateChild("Player");

        _player.AutoPlay = false;
        _player.SetValue(AnimatedVisualPlayer.AutoPlayProperty, false);
        // ClearValue drops the local value just written, leaving the property at its default or
        // styled value.
        _player.ClearValue(AnimatedVisualPlayer.AutoPlayProperty);

        _player.PlaybackRate = 1.0d;
        _player.SetValue(AnimatedVisualPlayer.PlaybackRateProperty, 1.0d);
        _player.ClearValue(AnimatedVisualPlayer.PlaybackRateProperty);

        _player.ClearValue(AnimatedVisualPlayer.AutoPlayProperty);
        _player.AutoPlay = AutoPlay;
        _player.SetValue(AnimatedVisualPlayer.AutoPlayProperty, AutoPlay);

        await UpdateSourceAsync();

        // Runs only after the awaited source update; with AutoPlay false nothing starts here.
        if (AutoPlay) await PlayAsync(0, 1, IsLoop);
    }
}
