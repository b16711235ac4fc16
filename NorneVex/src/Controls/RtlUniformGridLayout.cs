/*
 * A Panel that stores horizontal spacing, vertical spacing and a flow direction (left-to-right by
 * default) through write-only properties.
 */
namespace NorneVex.Controls;

public partial class RtlUniformGridLayout : Panel
{
	private double _horizontalSpacing;
	private double _verticalSpacing;
	private ElementFlowDirection _flow = ElementFlowDirection.LeftToRight;

	public double HorizontalSpacing
	{
		set => _horizontalSpacing = value;
	}

	public double VerticalSpacing
	{
		set => _verticalSpacing = value;
	}

	public ElementFlowDirection Flow
	{
		set => _flow = value;
	}
}
