using NorneVex.Controls;

namespace NorneVex.Views.Demos;

/// <summary>
/// Shows a plain demo page (not a BasePage) in the shell, inside a frame of its own so that its
/// Frame.Navigate calls work.
/// </summary>
public sealed class FramePage<TPage> : BasePage where TPage : Page
{
    public FramePage()
    {
        var frame = new Frame();
        frame.Navigate(typeof(TPage));
        Content = frame;
    }
}
