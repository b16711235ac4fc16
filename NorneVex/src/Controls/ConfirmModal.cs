/*
 * Provides a confirmation control whose title, message, button texts, yes and no commands and flow
 * direction are set through setter-only dependency properties. ShowDialog returns a task that
 * stays pending until one of the two private click handlers completes it. The shared _confirmTask
 * field links the two sides. ShowDialog must run first, because a handler that runs before it
 * finds no task and does nothing. The first answer wins, because later answers to the same task
 * are dropped.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorneVex.Controls;

public sealed class ConfirmModal : Control
{
    #region Title
    public string Title
    {
        set => SetValue(TitleProperty, value);
    }

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(ConfirmModal), new PropertyMetadata(default(string)));
    #endregion

    #region Message
    public string Message
    {
        set => SetValue(MessageProperty, value);
    }

    public static readonly DependencyProperty MessageProperty =
        DependencyProperty.Register(nameof(Message), typeof(string), typeof(ConfirmModal), new PropertyMetadata(default(string)));
    #endregion

    #region YesCommand
    public ICommand YesCommand
    {
        set => SetValue(YesCommandProperty, value);
    }

    public static readonly DependencyProperty YesCommandProperty =
        DependencyProperty.Register(nameof(YesCommand), typeof(ICommand), typeof(ConfirmModal), new PropertyMetadata(default(ICommand)));
    #endregion

    #region NoCommand
    public ICommand NoCommand
    {
        set => SetValue(NoCommandProperty, value);
    }

    public static readonly DependencyProperty NoCommandProperty =
        DependencyProperty.Register(nameof(NoCommand), typeof(ICommand), typeof(ConfirmModal), new PropertyMetadata(default(ICommand)));
    #endregion

    #region YesText
    public string YesText
    {
        set => SetValue(YesTextProperty, value);
    }

    public static readonly DependencyProperty YesTextProperty =
        DependencyProperty.Register(nameof(YesText), typeof(string), typeof(ConfirmModal), new PropertyMetadata(default(string)));
    #endregion

    #region NoText
    public string NoText
    {
        set => SetValue(NoTextProperty, value);
    }

    public static readonly DependencyProperty NoTextProperty =
        DependencyProperty.Register(nameof(NoText), typeof(string), typeof(ConfirmModal), new PropertyMetadata(default(string)));
    #endregion

    #region FlowDirection
    /// <summary>
    /// The CLR name is Flow, although the region is named FlowDirection. Bindings and styles must
    /// use FlowProperty or the name Flow.
    /// </summary>
    public ElementFlowDirection Flow
    {
        set => SetValue(FlowProperty, value);
    }

    public static readonly DependencyProperty FlowProperty =
        DependencyProperty.Register(
            nameof(Flow),
            typeof(ElementFlowDirection),
            typeof(ConfirmModal),
            new PropertyMetadata(default(ElementFlowDirection)));
    #endregion

    /// <summary>
    /// Holds the pending answer for the most recent ShowDialog call. It is null until ShowDialog
    /// runs.
    /// </summary>
    private TaskCompletionSource<bool> _confirmTask;
    
    public ConfirmModal()
    {
        
    }


    /// <summary>
    /// Sets the values through the property setters, which store them with SetValue.
    /// </summary>
    public ConfirmModal(string title, string msg)
    {
        Title = title; 
        Message = msg;
    }

    /// <summary>
    /// Each call replaces _confirmTask with a new source. The handlers then answer only this latest
    /// call.
    /// </summary>
    public async Task<bool> ShowDialog()
    {
        _confirmTask = new TaskCompletionSource<bool>();

        // Suspends the caller until OnYesClicked or OnNoClicked sets a result, giving true for yes
        // and false for no.
        var result = await _confirmTask.Task;

        return result;
    }

    private void OnNoClicked()
    {
        // TrySetResult, unlike SetResult, does not throw when the task already has a result, so a
        // second click is ignored. The ?. skips the call when ShowDialog has not run yet.
        _confirmTask?.TrySetResult(false);
    }

    private void OnYesClicked()
    {
        // Completes the pending ShowDialog with true. It is ignored if the task already has a
        // result or was never created.
        _confirmTask?.TrySetResult(true);
    }
}
