/*
 * A small label whose container background depends on whether Type is Information. The colour is
 * applied when the template is applied and again on every Type change, so it stays in step either
 * way.
 */
using Microsoft.UI.Xaml.Media;
using Border = Microsoft.UI.Xaml.Controls.Border;

namespace NorneVex.Controls
{
    public sealed partial class Badge : Microsoft.UI.Xaml.Controls.Control
    {
        public static readonly DependencyProperty TypeProperty
            = DependencyProperty.Register(
                nameof(Type),
                typeof(BadgeType),
                typeof(Badge),
                new PropertyMetadata(BadgeType.Information, OnTypePropertyChanged));

        public static readonly DependencyProperty TextProperty
            = DependencyProperty.Register(
                nameof(Text),
                typeof(string),
                typeof(Badge),
                new PropertyMetadata(default(string)));

        public BadgeType Type { set => SetValue(TypeProperty, value); }
        public string Text { set => SetValue(TextProperty, value); }
        public Badge() => DefaultStyleKey = typeof(Badge);

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateType();
        }

        /// <summary>
        /// A Type change can arrive before the template exists; then the container lookup fails and
        /// nothing is set, and OnApplyTemplate applies the colour later.
        /// </summary>
        public void UpdateType()
        {
            // update container
            if (GetTemplateChild("PART_BadgeContainer") is Border c)
                c.Background = new SolidColorBrush(GetContainerColor((BadgeType)GetValue(TypeProperty) == BadgeType.Information));
        }

        /// <summary>
        /// Only two colours exist: the first for Information, and the second shared by every other
        /// BadgeType value.
        /// </summary>
        private static Windows.UI.Color GetContainerColor(bool isInformation)
            => isInformation ? Windows.UI.Color.FromArgb(0xFF, 0xD3, 0xE3, 0xFD) : Windows.UI.Color.FromArgb(0xFF, 0xE8, 0xDE, 0xF8);

        private static void OnTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => (d as Badge)?.UpdateType();
    }
}
