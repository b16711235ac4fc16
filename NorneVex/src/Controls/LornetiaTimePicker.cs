/*
 * Lets a time string drive a TimePicker: setting SelectedTimeText parses it and, after a
 * half-second dispatcher delay, moves SelectedTime to that time of day.
 */
using System;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Data;
namespace NorneVex.Controls;
public sealed partial class LornetiaTimePicker : TimePicker
{
    public static readonly DependencyProperty SelectedTimeTextProperty = DependencyProperty.Register(
        nameof(SelectedTimeText),
        typeof(string),
        typeof(LornetiaTimePicker),
        new PropertyMetadata(default(string), (d, e) => ((LornetiaTimePicker)d).ApplySelectedTimeText((string)e.NewValue))
        );

    public string SelectedTimeText
    {
        get => (string)GetValue(SelectedTimeTextProperty);
        set => SetValue(SelectedTimeTextProperty, value);
    }

    private void ApplySelectedTimeText(string value)
    {
        // Text that TimeSpan cannot parse is ignored. Adding the time to today's date keeps only
        // its time of day, so "14:30" gives 14:30 while "1.02:00" gives 02:00. The update is
        // skipped when the picker already shows that time.
        if (TimeSpan.TryParse(value, out var time))
        {
            var date = DateTime.Now.Date + time;
            if (date.TimeOfDay != SelectedTime)
            {
                Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread().TryEnqueue(async () =>
                {
                    await System.Threading.Tasks.Task.Delay(500);
                    SelectedTime = date.TimeOfDay;
                });
            }
        }
    }


    public LornetiaTimePicker()
    {
    }

}
