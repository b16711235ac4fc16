// RtlWrapPanel.cs

using Windows.Foundation;

namespace NorneVex.Controls;

/// <summary>
/// Lays its children out in rows, starting a new row when the next child does not fit; a
/// right-to-left flow direction mirrors the rows.
/// </summary>
public class RtlWrapPanel : Microsoft.UI.Xaml.Controls.Panel
{
    protected override Size MeasureOverride(Size availableSize) => Layout(availableSize, false);

    protected override Size ArrangeOverride(Size finalSize) => Layout(finalSize, true);

    private Size Layout(Size size, bool arrange)
    {
        double x = 0, y = 0, rowHeight = 0, width = 0;
        foreach (var child in Children)
        {
            if (!arrange) child.Measure(new Size(size.Width, double.PositiveInfinity));
            var desired = child.DesiredSize;
            if (x > 0 && x + desired.Width > size.Width)
                (x, y, rowHeight) = (0, y + rowHeight, 0);
            if (arrange) child.Arrange(new Rect(x, y, desired.Width, desired.Height));
            (x, rowHeight, width) = (x + desired.Width, Math.Max(rowHeight, desired.Height), Math.Max(width, x + desired.Width));
        }
        return arrange ? size : new Size(width, y + rowHeight);
    }
}
