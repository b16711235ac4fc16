using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Markup;
using Lornetia.MobileApp.Core.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace NorneVex.Controls;
public partial class LornetiaTextBox : TextBox
{
    public static readonly DependencyProperty IsRtlProperty = DependencyProperty.Register(
        nameof(IsRtl),
        typeof(bool),
        typeof(LornetiaTextBox),
        new PropertyMetadata(false, OnIsRtlPropertyChanged)
        );
    public bool IsRtl
    {
        get => (bool)GetValue(IsRtlProperty);
        set
        {
            SetValue(IsRtlProperty, value);
        }
    }

    private static void OnIsRtlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((LornetiaTextBox)d).UpdateRtlHandler((bool)e.NewValue);
    }

    private void UpdateRtlHandler(bool isRtl)
    {
        LostFocus -= Box_LostFocus;
        if (isRtl)
        {
            LostFocus += Box_LostFocus;
        }
    }

    public LornetiaTextBox()
    {
    }
    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        FixPlatformBug();
    }

    public void FixPlatformBug()
    {
        PlaceholderForeground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["LornetiaBrush100"];
    }

    /// <summary>
    /// A right-to-left box is put back to right-to-left when it loses focus.
    /// </summary>
    private static void Box_LostFocus(object sender, RoutedEventArgs e)
    {
        ((LornetiaTextBox)sender).FlowDirection = FlowDirection.RightToLeft;
    }
#if __IOS__
    private static void OnIsRtlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var box = (LornetiaTextBox)d;
        var isRtl = (bool)e.NewValue;
        box.LostFocus += Box_LostFocus;
    }

#endif
}
