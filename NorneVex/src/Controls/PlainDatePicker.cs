/*
 * A DatePicker that publishes a short month-and-day label in DisplayValue. The label is computed
 * when the template is applied and again whenever the selected date changes.
 */
using System.Globalization;

namespace NorneVex.Controls;

public sealed partial class PlainDatePicker : DatePicker
{
	public static readonly DependencyProperty DisplayValueProperty = DependencyProperty.Register(
		nameof(DisplayValue),
		typeof(string),
		typeof(PlainDatePicker),
		new PropertyMetadata(default(string)));

	public string DisplayValue
	{
		get => (string)GetValue(DisplayValueProperty);
		private set => SetValue(DisplayValueProperty, value);
	}

	public PlainDatePicker()
	{
	}

	protected override void OnApplyTemplate()
	{
		base.OnApplyTemplate();

		SelectedDateChanged += OnSelectedDateChanged;
		UpdateSelectedDateText();
	}

	private void OnSelectedDateChanged(DatePicker sender, DatePickerSelectedValueChangedEventArgs args)
		=> UpdateSelectedDateText();

	private void UpdateSelectedDateText()
	{
		// With no date selected, the label is built from MinYear.
		var value = SelectedDate ?? MinYear;

		// For example, "Mar 05" gives month "MAR" and day "05", so the label is "MAR 05", or "05
		// MAR" in a right-to-left culture. Dots are removed from the month and it is cut to three
		// letters.
		var elements = value.ToString("MMM dd").Split(' ');

		var month = elements[0].Replace(".", string.Empty).ToUpperInvariant();
		if (month.Length > 3) month = month.Substring(0, 3);
		var day = elements[1].PadRight(2, '0');

		DisplayValue = CultureInfo.CurrentCulture.TextInfo.IsRightToLeft
			? $"{day} {month}"
			: $"{month} {day}";
	}
}
