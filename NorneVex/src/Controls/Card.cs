/*
 * Defines a templated content card whose header, separator flag, emoji icon, title and subtitle
 * are dependency properties for the template to bind to, while child XAML goes into Content
 * through the ContentProperty attribute. The constructor points style lookup at the Card type so
 * the default style supplies the template. OnApplyTemplate then runs once that template is applied
 * and looks up the header presenter.
 */
using Microsoft.UI.Xaml.Markup;

namespace NorneVex.Controls;

/// <summary>
/// Card hosts arbitrary content; the header is a separate slot shown through the template part
/// named PART_Header.
/// </summary>
[ContentProperty(Name = "Content")]
public sealed class Card : ContentControl
{
    #region Header
    /// <summary>
    /// Header has only a setter, so code reads it through GetValue(HeaderProperty) or a template
    /// binding.
    /// </summary>
    public object Header
    {
        set => SetValue(HeaderProperty, value);
    }

    /// <summary>
    /// Typed as object with a null default, so the header stays empty until markup assigns text, a
    /// control or any other value.
    /// </summary>
    public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register(nameof(Header), typeof(object), typeof(Card), new PropertyMetadata(default(object)));
    #endregion

    #region ShowHeaderSeprator
    public bool ShowHeaderSeprator
    {
        set => SetValue(ShowHeaderSepratorProperty, value);
    }

    /// <summary>
    /// Defaults to false, so the flag is off unless markup turns it on.
    /// </summary>
    public static readonly DependencyProperty ShowHeaderSepratorProperty =
        DependencyProperty.Register(nameof(ShowHeaderSeprator), typeof(bool), typeof(Card), new PropertyMetadata(false));
    #endregion

    #region IconEmoji, Title, Subtitle
    public string IconEmoji
    {
        get => (string)GetValue(IconEmojiProperty);
        set => SetValue(IconEmojiProperty, value);
    }

    public static readonly DependencyProperty IconEmojiProperty =
        DependencyProperty.Register(nameof(IconEmoji), typeof(string), typeof(Card), new PropertyMetadata(default(string)));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(nameof(Title), typeof(string), typeof(Card), new PropertyMetadata(default(string)));

    public string Subtitle
    {
        get => (string)GetValue(SubtitleProperty);
        set => SetValue(SubtitleProperty, value);
    }

    public static readonly DependencyProperty SubtitleProperty =
        DependencyProperty.Register(nameof(Subtitle), typeof(string), typeof(Card), new PropertyMetadata(default(string)));
    #endregion

    private ContentPresenter _header;

    public Card()
    {
        // Sets the key used to find the default style, which is where the control gets its
        // template. OnApplyTemplate runs only after a template has been applied.
        DefaultStyleKey = typeof(Card);
    }


    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The as cast leaves _header null when the template has no PART_Header, so any use must
        // allow for null.
        _header = GetTemplateChild("PART_Header") as ContentPresenter;
    }
}
