/*
 * Registers an attached bool dependency property on UIElement and provides a static setter that
 * writes it onto an element.
 */
using Microsoft.UI.Xaml;

namespace NorneVex;

public class BindingHelper
{
    public static void ShowBackButtonIsMovable(UIElement element, bool value)
    {
        element.SetValue(ShowBackButtonProperty, value);
    }

    public static readonly DependencyProperty ShowBackButtonProperty = DependencyProperty.RegisterAttached(nameof(ShowBackButtonIsMovable), typeof(bool), typeof(UIElement), null);
}
