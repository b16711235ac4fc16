/*
 * Shows a nullable date split into day, month, year and weekday name, as text properties that are
 * private to set, with three brush properties for colouring. Setting Date fires
 * OnDatePropertyChanged, which calls SetDateValues to recompute the four strings. When Date is
 * null they are taken from the current time. Before any change to Date the strings stay null,
 * unless SetDateValues is called directly, because the default null value fires no change
 * callback.
 */
using NorneVex.Helpers;

namespace NorneVex.Controls;

public sealed class DateBox : Control
{
    #region Date

    public DateTime? Date
    {
        get => (DateTime?)GetValue(DateProperty);
        // Assigning null through this wrapper is silently ignored and the previous date is kept. A
        // binding or a direct SetValue can still store null, because those skip the wrapper.
        set
        {
            if(value != null)
                SetValue(DateProperty, value);
        }
    }

    /// <summary>
    /// The change callback runs only when the stored value really changes, so assigning the same
    /// date again does not rebuild the text parts.
    /// </summary>
    public static readonly DependencyProperty DateProperty =
        DependencyProperty.Register(nameof(Date), typeof(DateTime?), typeof(DateBox), new PropertyMetadata(default(DateTime?), OnDatePropertyChanged));

    #endregion


    #region Year

    public string Year
    {
        get => (string)GetValue(YearProperty);
        private set => SetValue(YearProperty, value);
    }

    public static readonly DependencyProperty YearProperty =
        DependencyProperty.Register(nameof(Year), typeof(string), typeof(DateBox), new PropertyMetadata(default(string)));

    #endregion

    #region Day
    public string Day
    {
        get => (string)GetValue(DayProperty);
        private set => SetValue(DayProperty, value);
    }

    public static readonly DependencyProperty DayProperty =
        DependencyProperty.Register(nameof(Day), typeof(string), typeof(DateBox), new PropertyMetadata(default(string)));
    #endregion

    #region Month
    public string Month
    {
        get => (string)GetValue(MonthProperty);
        private set => SetValue(MonthProperty, value);
    }

    public static readonly DependencyProperty MonthProperty =
        DependencyProperty.Register(nameof(Month), typeof(string), typeof(DateBox), new PropertyMetadata(default(string)));
    #endregion

    #region DayColor

    public Brush DayColor
    {
        set => SetValue(DayColorProperty, value);
    }

    public static readonly DependencyProperty DayColorProperty =
        DependencyProperty.Register(nameof(DayColor), typeof(Brush), typeof(DateBox), new PropertyMetadata(default(Brush)));

    #endregion

    #region MonthColor
    public Brush MonthColor
    {
        set => SetValue(MonthColorProperty, value);
    }

    public static readonly DependencyProperty MonthColorProperty =
        DependencyProperty.Register(nameof(MonthColor), typeof(Brush), typeof(DateBox), new PropertyMetadata(default(Brush)));
    #endregion

    #region YearColor
    public Brush YearColor
    {
        set => SetValue(YearColorProperty, value);
    }

    public static readonly DependencyProperty YearColorProperty =
        DependencyProperty.Register(nameof(YearColor), typeof(Brush), typeof(DateBox), new PropertyMetadata(default(Brush)));
    #endregion

    #region DayName
    public string DayName
    {
        get => (string)GetValue(DayNameProperty);
        private set => SetValue(DayNameProperty, value);
    }

    public static readonly DependencyProperty DayNameProperty =
        DependencyProperty.Register(nameof(DayName), typeof(string), typeof(DateBox), new PropertyMetadata(default(string)));
    #endregion

    public DateBox()
    {

    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
    }

    /// <summary>
    /// Public, so callers can refresh the parts without changing Date. With a null Date, repeated
    /// calls pick up the current time each time. For the fifth of March this gives Day "05" and
    /// Month "03". Year is four digits and DayName is the full weekday name. ToString with a format
    /// string but no culture also uses the current culture, so all four parts follow it.
    /// </summary>
    public void SetDateValues()
    {
        DateTime date = Date ?? DateTime.Now;

        Day = date.ToString("dd");
        Month = date.ToString("MM", System.Globalization.CultureInfo.CurrentCulture);
                      
        Year = date.ToString("yyyy");
        DayName = date.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture);
    }

    private static void OnDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The callback is registered only on DateBox, so the cast holds for every object that
        // raises it.
        DateBox datebox = (DateBox)d;

        datebox.SetDateValues();
    }
}
