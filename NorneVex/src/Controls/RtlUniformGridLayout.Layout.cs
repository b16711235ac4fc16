using Windows.Foundation;

namespace NorneVex.Controls;

/// <summary>
/// The layout half of the panel: every child gets a cell the size of the largest child, cells fill
/// rows as wide as the panel allows, separated by the spacings; a right-to-left flow fills each row
/// from the right.
/// </summary>
public partial class RtlUniformGridLayout
{
	private Size _cell;
	private int _columns = 1;

	protected override Size MeasureOverride(Size availableSize)
	{
		_cell = new Size(0, 0);
		foreach (var child in Children)
		{
			child.Measure(availableSize);
			_cell = new Size(Math.Max(_cell.Width, child.DesiredSize.Width), Math.Max(_cell.Height, child.DesiredSize.Height));
		}
		_columns = double.IsInfinity(availableSize.Width) || _cell.Width <= 0
			? Math.Max(Children.Count, 1)
			: Math.Max(1, (int)((availableSize.Width + _horizontalSpacing) / (_cell.Width + _horizontalSpacing)));
		var rows = (Children.Count + _columns - 1) / _columns;
		var columns = Math.Min(_columns, Math.Max(Children.Count, 1));
		return new Size(columns * _cell.Width + (columns - 1) * _horizontalSpacing, Math.Max(rows * _cell.Height + (rows - 1) * _verticalSpacing, 0));
	}

	protected override Size ArrangeOverride(Size finalSize)
	{
		for (var i = 0; i < Children.Count; i++)
		{
			var column = i % _columns;
			if (_flow == ElementFlowDirection.RightToLeft)
				column = _columns - 1 - column;
			Children[i].Arrange(new Rect(column * (_cell.Width + _horizontalSpacing), i / _columns * (_cell.Height + _verticalSpacing), _cell.Width, _cell.Height));
		}
		return finalSize;
	}
}
