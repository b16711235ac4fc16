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
    public object Header
    {
        set => SetValue(HeaderProperty, value);
    }

    public static readonly DependencyProperty HeaderProperty =
        DependencyProperty.Register(nameof(Header), typeof(object), typeof(Card), new PropertyMetadata(default(object)));
    #endregion

    #region ShowHeaderSeprator
    public bool ShowHeaderSeprator
    {
        set => SetValue(ShowHeaderSepratorProperty, value);
    }

    public static readonly DependencyProperty ShowHeaderSepratorProperty =
        DependencyProperty.Register(nameof(ShowHeaderSeprator), typeof(bool), typeof(Card), new PropertyMetadata(false));
    #endregion

    private ContentPresenter _header;

    public Card()
    {
    }


    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The as cast leaves _header null when the template has no PART_Header, so any use must
        // allow for null.
        _header = GetTemplateChild("PART_Header") as ContentPresenter;
    }
}
