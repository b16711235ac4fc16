/*
 * Edits an hour from 0 to 23 and a minute from 0 to 59, stored in the Hour and Minute dependency
 * properties and shown in two template text boxes. The four template buttons step the values with
 * wrap-around, and a minute step past either end carries into the hour. Typed text is checked when
 * a box loses focus: valid numbers are stored, and anything else restores the stored value. Hour
 * and Minute have only setters, so the code reads stored values through GetValue, while writing
 * through the setters also rewrites the box text.
 */
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;

namespace NorneVex.Controls
{
    /// <summary>
    /// A control that allows the user to adjust the hour and minute values with up and down buttons.
    /// Optionally, the hour and minute values can be set by keyboard input and an "OK" and "Cancel" button can be shown.
    /// </summary>
    public sealed partial class DurationPicker : Control
    {
        public DurationPicker()
        {
            this.DefaultStyleKey = typeof(DurationPicker);
        }

        public DurationPicker(DurationPickerFormGroup form)
            : this()
        {
        }
        /// <summary>
        /// Template parts found in OnApplyTemplate; they stay null until then, which is why the
        /// Hour and Minute setters check for null.
        /// </summary>
        private Button _hourIncrementBtn;
        private Button _hourDecrementBtn;
        private Button _minuteIncrementBtn;
        private Button _minuteDecrementBtn;
        private TextBox _hourInput;
        private TextBox _minuteInput;

        /// <summary>
        /// The current hour value.
        /// </summary>
        public static readonly DependencyProperty HourProperty = DependencyProperty.Register(
            nameof(Hour),
            typeof(int),
            typeof(DurationPicker),
            new PropertyMetadata(default(int))
        );

        public int Hour
        {
            set
            {
                SetValue(HourProperty, value);
                // Before the template is applied the value is only stored; OnApplyTemplate copies
                // it into the box.
                if (_hourInput is not null)
                {
                    _hourInput.Text = $"{value}";
                }
            }
        }
        /// <summary>
        /// The current minute value.
        /// </summary>
        public static readonly DependencyProperty MinuteProperty = DependencyProperty.Register(
            nameof(Minute),
            typeof(int),
            typeof(DurationPicker),
            new PropertyMetadata(default(int))
        );

        /// <summary>
        /// Like Hour, this stores the value and then writes it to the minute box once the template
        /// is applied. It does no range check of its own, so the step handlers keep it between 0
        /// and 59.
        /// </summary>
        public int Minute
        {
            set
            {
                SetValue(MinuteProperty, value);
                if(_minuteInput is not null)
                {
                    _minuteInput.Text = $"{value}";
                 }
            }
        }
        public static readonly DependencyProperty OkCommandProperty = DependencyProperty.Register(
        nameof(OkCommand),
        typeof(System.Windows.Input.ICommand),
        typeof(DurationPicker),
        new PropertyMetadata(default(System.Windows.Input.ICommand))
        );

        public System.Windows.Input.ICommand OkCommand
        {
            set => this.SetValue(OkCommandProperty, value);
            get => (System.Windows.Input.ICommand)this.GetValue(OkCommandProperty);
        }


        /// <summary>
        /// The action invoked when the user clicks on the Cancel button.
        /// </summary>
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            nameof(CancelCommand),
            typeof(System.Windows.Input.ICommand),
            typeof(DurationPicker),
            new PropertyMetadata(default(System.Windows.Input.ICommand))
        );

        public System.Windows.Input.ICommand CancelCommand
        {
            set
            {
                SetValue(CancelCommandProperty, value);
                
            }
        }

        /// <summary>
        /// The text to display on the OK button.
        /// </summary>
        public static readonly DependencyProperty OkTextProperty = DependencyProperty.Register(
            nameof(OkText),
            typeof(string),
            typeof(DurationPicker),
            new PropertyMetadata(default(string))
        );

        public string OkText
        {
            set => SetValue(OkTextProperty, value);
        }

        /// <summary>
        /// The text to display on the Cancel button.
        /// </summary>
        public static readonly DependencyProperty CancelTextProperty = DependencyProperty.Register(
            nameof(CancelText),
            typeof(string),
            typeof(DurationPicker),
            new PropertyMetadata(default(string))
        );

        public string CancelText
        {
            set => SetValue(CancelTextProperty, value);
        }


        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must supply all six named parts: each lookup is cast with as and used
            // at once, so a missing or mistyped part leaves a null and the next line throws.
            _hourIncrementBtn = GetTemplateChild("HourIncrementButton") as Button;
            _hourIncrementBtn.Tapped += OnHourIncrementClicked;

            _hourDecrementBtn = GetTemplateChild("HourDecrementButton") as Button;
            _hourDecrementBtn.Tapped += OnHourDecrementClicked;

            _minuteIncrementBtn = GetTemplateChild("MinuteIncrementButton") as Button;
            _minuteIncrementBtn.Tapped += OnMinuteIncrementClicked;

            _minuteDecrementBtn = GetTemplateChild("MinuteDecrementButton") as Button;
            _minuteDecrementBtn.Tapped += OnMinuteDecrementClicked;

            _hourInput = GetTemplateChild("HourInput") as TextBox;
            _hourInput.LostFocus += OnHourLostFocus;
            // The text is written without padding, so an hour of 5 shows as "5", not "05".
            _hourInput.Text = $"{(int)GetValue(HourProperty)}";

            _minuteInput = GetTemplateChild("MinuteInput") as TextBox;
            _minuteInput.LostFocus += OnMinuteLostFocus;
            _minuteInput.Text = $"{(int)GetValue(MinuteProperty)}";
           
            
        }

        private void OnHourLostFocus(object sender, RoutedEventArgs e)
        {
            var number = 0;
            var parse = int.TryParse(_hourInput.Text, out number);
            
            // Accepts 0 to 23 only. A valid entry is stored with SetValue and the typed text is
            // left as it is, so "07" stays "07" while Hour holds 7. An invalid entry such as "24"
            // or "ab" goes back through the Hour setter, which rewrites the box with the last
            // stored hour.
            if (parse && number > -1 && number < 24)
            {
                SetValue(HourProperty, number);
            }
            else
            {
                Hour = (int)GetValue(HourProperty);
            }
        }
        private void OnMinuteLostFocus(object sender, RoutedEventArgs e)
        {
            var number = 0;
            var parse = int.TryParse(_minuteInput.Text, out number);
            
            // Same rule for minutes with the range 0 to 59, so "60" is rejected and the box shows
            // the previous minute again.
            if (parse && number > -1 && number < 60)
            {
                SetValue(MinuteProperty, number);

            }
            else
            {
                Minute = (int)GetValue(MinuteProperty);
            }
        }

        private void OnMinuteDecrementClicked(object sender, RoutedEventArgs e)
        {

            var minute = (int)GetValue(MinuteProperty) - 1;

            // Stepping down from 0 wraps to 59 and borrows an hour, and the hour itself wraps from
            // 0 to 23, so 0:00 becomes 23:59. The hour is written before its range check, so the
            // hour box receives -1 just before 23 replaces it.
            if (minute < 0)
            {
                minute = 59;
                Hour = (int)GetValue(HourProperty) - 1;
                if ((int)GetValue(HourProperty) < 0)
                {
                    Hour = 23;
                }
            }
            // Buttons go through the Hour and Minute setters, so the text boxes are refreshed here.
            Minute = minute;
        }

        private void OnMinuteIncrementClicked(object sender, RoutedEventArgs e)
        {
            var minute = (int)GetValue(MinuteProperty) + 1;
            
            // The mirror case: 59 rolls over to 0 and carries one hour, so 23:59 becomes 0:00.
            if (minute > 59)
            {
                minute = 0;
                Hour = (int)GetValue(HourProperty) + 1;
                if ((int)GetValue(HourProperty) > 23)
                {
                    Hour = 0;
                }
            }
            Minute = minute;
        }

        private void OnHourIncrementClicked(object sender, RoutedEventArgs e)
        {
            var hour = (int)GetValue(HourProperty) + 1;
            // Hour steps wrap on their own without touching the minutes: 23 goes to 0 here, and 0
            // goes to 23 when decrementing.
            hour = hour > 23 ? 0 : hour;
            Hour = hour;
        }

        private void OnHourDecrementClicked(object sender, RoutedEventArgs e)
        {
            var hour = (int)GetValue(HourProperty) - 1;
            hour = hour < 0 ? 23 : hour;
            Hour = hour;
        }
    }
}
