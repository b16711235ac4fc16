/*
 * Mirrors a TimePicker's chosen time through the SelectedTime dependency property in both
 * directions. OnTimeChanged copies each new picker time into the property, and the property's
 * change callback writes outside assignments back into the TimePicker element.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;


using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace NorneVex.Controls;

public sealed partial class TimePickerFormGroup : FormGroupBase
{
	public static readonly DependencyProperty SelectionChangedCommandProperty = DependencyProperty.Register(
nameof(SelectionChangedCommand), typeof(ICommand), typeof(TimePickerFormGroup), new PropertyMetadata(default(ICommand)));

	public global::System.Windows.Input.ICommand SelectionChangedCommand
	{
		set
		{
		}
	}

	/// <summary>
	/// The callback needs TimePicker to exist. When the update starts in the picker, it copies back
	/// an equal value, and the resulting equal SetValue raises no further callback, so the loop
	/// stops.
	/// </summary>
	public static readonly DependencyProperty SelectedTimeProperty = DependencyProperty.Register(
nameof(SelectedTime), typeof(TimeSpan?), typeof(TimePickerFormGroup), new PropertyMetadata(default(TimeSpan?), (d, e) => ((TimePickerFormGroup)d).TimePicker.SelectedTime = (TimeSpan?)e.NewValue));

	/// <summary>
	/// The picked time, kept in step with the picker both ways.
	/// </summary>
	public TimeSpan? SelectedTime
	{
		get => (TimeSpan?)GetValue(SelectedTimeProperty);
		set => SetValue(SelectedTimeProperty, value);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TimePickerFormGroup"/> class.
	/// </summary>
	public TimePickerFormGroup()
	{
		// This creates the TimePicker element that the SelectedTime callback writes into.
		InitializeComponent();
	}

	private void OnTimeChanged(global::Microsoft.UI.Xaml.Controls.TimePicker sender, global::Microsoft.UI.Xaml.Controls.TimePickerSelectedValueChangedEventArgs args)
	{
		// NewTime is null when the picker is cleared, so SelectedTime becomes null too.
		SelectedTime = args.NewTime;
	}
}
