/*
 * Converts bool to Visibility for XAML bindings: only true maps to Visible, and anything else,
 * including null or non-bool input, maps to Collapsed.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;

namespace NorneVex
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return value is bool isVisible && isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Any value other than Visible, including a non-Visibility object, converts back to
            // false.
            return value is Visibility visibility && visibility == Visibility.Visible;
        }
    }
}
