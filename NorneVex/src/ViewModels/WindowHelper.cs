/*
 * Wraps a time or date picker in a themed ContentDialog and reports whether OK was pressed. On
 * close, the time picker gives back the earlier value, while the date picker gives null.
 */
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.ViewModels;

/// <summary>
/// Date and time pickers shown in a dialog over the window; closing the dialog keeps the old value.
/// </summary>
public static class WindowHelper
{
    public static async Task<TimeSpan?> TimePickerAsync(TimeSpan? value, bool dark)
    {
        var picker = new TimePicker { SelectedTime = value };
        return await ShowAsync(picker, dark) ? picker.SelectedTime : value;
    }

    public static async Task<DateTimeOffset?> DatePickerAsync(DateTimeOffset value, bool dark)
    {
        var picker = new CalendarDatePicker { Date = value };
        return await ShowAsync(picker, dark) ? picker.Date : null;
    }

    private static async Task<bool> ShowAsync(UIElement picker, bool dark)
    {
        // The dialog needs the main window's XamlRoot to know where to show, and its theme follows
        // the caller's dark flag.
        var dialog = new ContentDialog
        {
            Content = picker,
            PrimaryButtonText = AppResources.OK,
            CloseButtonText = AppResources.Close,
            RequestedTheme = dark ? ElementTheme.Dark : ElementTheme.Light,
            XamlRoot = App.GetService<Window>().Content.XamlRoot,
        };
        // Only the primary (OK) button counts as a choice; Close or any other dismissal gives
        // false.
        return await dialog.ShowAsync() == ContentDialogResult.Primary;
    }
}
