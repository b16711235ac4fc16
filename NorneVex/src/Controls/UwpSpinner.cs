/*
 * A templated control whose Run starts the template's "Spin" storyboard. Before OnApplyTemplate,
 * or when the template has no such part, Run does nothing.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Animation;
using Foundation;

namespace NorneVex.Controls;

[Register(nameof(UwpSpinner))]
public sealed class UwpSpinner : Control
{
	private Storyboard _spinStoryboard;

	public UwpSpinner()
	{
		this.DefaultStyleKey = typeof(UwpSpinner);
	}

	protected override void OnApplyTemplate()
	{
		_spinStoryboard = (Storyboard)GetTemplateChild("Spin");
	}

	public void Run()
	{
		_spinStoryboard?.Begin();
	}
}
