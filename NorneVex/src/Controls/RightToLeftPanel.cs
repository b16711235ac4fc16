/*
 * Lays its children out in a single row from the right edge leftward, so the first child is
 * rightmost. Measuring gives each child unlimited width and sums the widths. Arranging then walks
 * left from the panel's right edge.
 */
using Windows.Foundation;

namespace NorneVex.Controls;

/// <summary>
/// Panel that aligns its items to the right for RightToLeft flow.
/// </summary>
public partial class RightToLeftPanel : Panel
{
	protected override Size MeasureOverride(Size availableSize)
	{
		var desiredSize = new Size();
		foreach (UIElement child in Children)
		{
			var availableItemSize = new Size(double.PositiveInfinity, availableSize.Height);
			child.Measure(availableItemSize);
			desiredSize.Width += child.DesiredSize.Width;
			desiredSize.Height = Math.Max(desiredSize.Height, child.DesiredSize.Height);
		}

		return desiredSize;
	}

	protected override Size ArrangeOverride(Size finalSize)
	{
		var totalItemWidth = Children.Sum(child => child.DesiredSize.Width);

		// For a 300-wide panel with children 100 and 50 wide, the first child lands at x = 200 and
		// the second at 150. If the children are wider than the panel, x starts at their total
		// width, so the last child ends at 0 and the overflow extends past the right edge.
		var x = Math.Max(finalSize.Width, totalItemWidth);
		foreach (var child in Children)
		{
			x -= child.DesiredSize.Width;
			child.Arrange(new Rect(x, 0, child.DesiredSize.Width, finalSize.Height));
		}

		return finalSize;
	}
}
