/*
 * A StackPanel subclass whose declared members have empty bodies, except that OnApplyTemplate
 * calls its base.
 */
namespace NorneVex.Controls;

public sealed partial class RtlStackPanel : StackPanel
{
	public RtlStackPanel()
	{
	}

	private void OnHorizontalSnapChanged(object sender, object e)
	{
	}

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
	}

	protected override void OnDisconnectVisualChildren()
	{
	}
}
