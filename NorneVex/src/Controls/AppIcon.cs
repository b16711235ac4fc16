/*
 * An icon control that derives its Glyph value from an icon name. Setting Icon or Outlined runs
 * Build, which appends "Outline" to the name when Outlined is true. If the runtime reports a
 * particular text API type as present, Build stores an SVG asset path instead of the bare name.
 * IconSize and Source are plain properties with no callback.
 */
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Foundation.Metadata;

namespace NorneVex.Controls
{
    public class AppIcon : ContentControl
    {
        /// <summary>
        /// Build writes the computed value here; a value set directly is replaced on the next Icon
        /// or Outlined change.
        /// </summary>
        public static readonly DependencyProperty GlyphProperty
            = DependencyProperty.Register(
                nameof(Glyph),
                typeof(string),
                typeof(AppIcon),
                new PropertyMetadata(default));

        public static readonly DependencyProperty IconProperty
            = DependencyProperty.Register(
                nameof(Icon),
                typeof(string),
                typeof(AppIcon),
                new PropertyMetadata(default, OnIconChanged));

        public static readonly DependencyProperty IconSizeProperty
            = DependencyProperty.Register(
                nameof(IconSize),
                typeof(double),
                typeof(AppIcon),
                new PropertyMetadata(default(double)));

        public static readonly DependencyProperty OutlinedProperty
            = DependencyProperty.Register(
                nameof(Outlined),
                typeof(bool),
                typeof(AppIcon),
                new PropertyMetadata(false, OnIconChanged));

        /// <summary>
        /// An image file's name under Assets, for templates that show an image in place of a glyph.
        /// </summary>
        public static readonly DependencyProperty SourceProperty
            = DependencyProperty.Register(
                nameof(Source),
                typeof(string),
                typeof(AppIcon),
                new PropertyMetadata(default));

        public string Glyph { set => SetValue(GlyphProperty, value); }
        public string Source { set => SetValue(SourceProperty, value); }
        public string Icon { set => SetValue(IconProperty, value); }
        public double IconSize { set => SetValue(IconSizeProperty, value); }
        public bool Outlined { set => SetValue(OutlinedProperty, value); }

        /// <summary>
        /// Evaluated once, when the type is initialised, so every instance in the process takes the
        /// same branch in Build.
        /// </summary>
        static readonly bool UseImageFallback = ApiInformation.IsTypePresent("Windows.UI.Text.Core.CoreTextCompositionSegment");

        public AppIcon() => DefaultStyleKey = typeof(AppIcon);

        private static void OnIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
         => (d as AppIcon)?.Build();

        void Build()
        {
            if (string.IsNullOrWhiteSpace((string)GetValue(IconProperty)))
                return;
            var glyph = (bool)GetValue(OutlinedProperty) ? (string)GetValue(IconProperty) + "Outline" : (string)GetValue(IconProperty);
            if (UseImageFallback)
                Glyph = $"ms-appx:///Assets/Icons/{glyph}.svg";
            else
                Glyph = glyph;
        }
    }

}
