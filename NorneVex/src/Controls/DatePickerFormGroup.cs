/*
 * Wraps the DatePicker held in the _picker field as a form field whose SelectedDate dependency
 * property mirrors the picker both ways. Since _picker may not exist yet, several members queue
 * dispatcher work that waits in 50 ms steps until it is set. Once the template is applied, the
 * picker is set to the current date. Each real date change then recentres the picker's year range
 * and runs SelectionChangedCommand with this control as its parameter.
 */
using System;
using System.Threading.Tasks;

using Lornetia.MobileApp.Shared;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using NorneVex.Controls;
using NorneVex.Managers;

namespace NorneVex.Controls;
public sealed partial class DatePickerFormGroup : FormGroupBase
{
    public static readonly DependencyProperty MinDateProperty = DependencyProperty.Register(
        nameof(MinDate),
        typeof(DateTimeOffset),
        typeof(DatePickerFormGroup),
        new PropertyMetadata(default(DateTimeOffset))
        );

    public static readonly DependencyProperty SelectionChangedCommandProperty = DependencyProperty.Register(
        nameof(SelectionChangedCommand),
        typeof(System.Windows.Input.ICommand),
        typeof(DatePickerFormGroup),
        new PropertyMetadata(default(System.Windows.Input.ICommand))
        );

    /// <summary>
    /// The change callback pushes a new value into _picker, so assigning SelectedDate from code or
    /// a binding moves the picker too.
    /// </summary>
    public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register(
        nameof(SelectedDate),
        typeof(DateTimeOffset?),
        typeof(DatePickerFormGroup),
        new PropertyMetadata(default(DateTimeOffset?), (d, e) => ((DatePickerFormGroup)d)._picker.SelectedDate = (DateTimeOffset?)e.NewValue)
        );

    /// <summary>
    /// The picked date, kept in step with the picker both ways.
    /// </summary>
    public DateTimeOffset? SelectedDate
    {
        get => (DateTimeOffset?)GetValue(SelectedDateProperty);
        set => SetValue(SelectedDateProperty, value);
    }

    public DatePickerFormGroup()
    {
        this.InitializeComponent();
    }

    public DateTimeOffset MinDate
    {
        set
        {
            // Before _picker exists, the assignment is deferred to the dispatcher, whose awaited
            // 50 ms waits keep the UI thread free.
            if (_picker is null)
            {
                DispatcherQueue.TryEnqueue(async () =>
                {
                    while (_picker is null)
                    {
                        await Task.Delay(50);
                    }

                    _picker.MinYear = value;

                });
            }
            else
            {
                _picker.MinYear = value;
            }
        }
    }


    public System.Windows.Input.ICommand SelectionChangedCommand
    {
        private get => (System.Windows.Input.ICommand)GetValue(SelectionChangedCommandProperty);
        set => SetValue(SelectionChangedCommandProperty, value);
    }
    public new void InitSelectedDate()
    {
       
        DispatcherQueue.TryEnqueue(async () =>
        {
            while (_picker is null)
            {
                await Task.Delay(50);
            }

            _picker.SelectedDate = DateTime.Now;
            _picker.SelectedDate = DateTime.Now;
        });

    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // InitSelectedDate queues its own wait, so the current date lands on a later dispatcher
        // pass.
        DispatcherQueue.TryEnqueue(async () =>
        {
            while (_picker is null)
            {
                await Task.Delay(50);
            }

            InitSelectedDate();
        });

    }
    private void OnSelectedDateChanged(DatePicker sender, DatePickerSelectedValueChangedEventArgs args)
    {
        SelectedDate = args.NewDate;

        // SelectedDate is updated on every notification, but only a real change adjusts the year
        // range and runs the command.
        if (args.NewDate != args.OldDate)
        {
            DispatcherQueue.TryEnqueue(async () =>
            {
                while (_picker is null)
                {
                    await Task.Delay(50);
                }

                if (args.NewDate is DateTimeOffset newDate)
                {
                    // Keeps 1000 days, about 2.74 years, on either side of the chosen date, so the
                    // allowed range follows each pick.
                    _picker.MinYear = newDate.Subtract(TimeSpan.FromDays(1000));
                    _picker.MaxYear = newDate.Add(TimeSpan.FromDays(1000));
                }
                // A null command, or one whose CanExecute returns false for this control, is
                // skipped.
                if (SelectionChangedCommand?.CanExecute(this) ?? false)
                {
                    SelectionChangedCommand.Execute(this);
                }
                
            });


        }

    }
   
}
