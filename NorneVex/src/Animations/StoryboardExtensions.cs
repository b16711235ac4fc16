/*
 * Lets a WinUI storyboard be awaited: AnimateAsync starts it and returns a task that completes
 * with the Completed event's args, or completes at once for a null storyboard.
 */
using System.Diagnostics.CodeAnalysis;

using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Animations;

public static class StoryboardExtensions
{
    public static Task AnimateAsync(this Storyboard? storyboard, bool stopOnInterrupt)
    {
        if (storyboard is null)
        {
            return Task.CompletedTask;
        }

        var tcs = new TaskCompletionSource<object>();
        EventHandler<object>? completion = null;
        // The handler removes itself on first completion, so repeated calls don't pile up
        // handlers. With stopOnInterrupt, the storyboard is stopped before the task completes.
        completion = (sender, args) =>
        {
            storyboard.Completed -= completion;

            if (stopOnInterrupt)
            {
                storyboard.Stop();
            }

            tcs.TrySetResult(args);
        };

        storyboard.Completed += completion;
        storyboard.Begin();

        return tcs.Task;
    }
}
