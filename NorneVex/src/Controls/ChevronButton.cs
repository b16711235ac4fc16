/*
 * Gives a Button six extra string dependency properties: a title, a description, a glyph, a
 * chevron icon and two icon names. Each property has only a setter wrapper that writes through
 * SetValue, so its value can be read only through GetValue or a binding on the dependency
 * property.
 */
namespace NorneVex.Controls;

public sealed class ChevronButton : Button 
{
    #region Title
    public string Title
	{
		set => SetValue(TitleProperty, value);
	}

	/// <summary>
	/// Defaults to an empty string, so a reader of the property never gets null until a caller sets
	/// it.
	/// </summary>
	public static readonly DependencyProperty TitleProperty =
		DependencyProperty.Register(nameof(Title), typeof(string), typeof(ChevronButton), new PropertyMetadata(string.Empty));
    #endregion

    #region Description
    public string Description
    {
        set => SetValue(DescriptionProperty, value);
    }

    public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register(nameof(Description), typeof(string), typeof(ChevronButton), new PropertyMetadata(string.Empty));
    #endregion

    #region Glyph
    public string Glyph
    {
        set => SetValue(GlyphProperty, value);
    }

    public static readonly DependencyProperty GlyphProperty =
        DependencyProperty.Register(nameof(Glyph), typeof(string), typeof(ChevronButton), new PropertyMetadata(string.Empty));
    #endregion

    #region ChevronIcon
    public string ChevronIcon 
	{
		set => SetValue(ChevronIconProperty, value);
	}

	/// <summary>
	/// Defaults to an empty string, like Title, Description and Glyph.
	/// </summary>
	public static readonly DependencyProperty ChevronIconProperty =
		DependencyProperty.Register(nameof(ChevronIcon), typeof(string), typeof(ChevronButton), new PropertyMetadata(string.Empty));
    #endregion

    #region IconName

    public string IconName
    {
        set => SetValue(IconNameProperty, value);
    }

    /// <summary>
    /// Unlike the first four properties, this one defaults to null, so readers must handle a
    /// missing value.
    /// </summary>
    public static readonly DependencyProperty IconNameProperty =
        DependencyProperty.Register(nameof(IconName), typeof(string), typeof(ChevronButton), new PropertyMetadata(default(string)));
    #endregion


    #region ChevronIconName

    public string ChevronIconName
    {
        set => SetValue(ChevronIconNameProperty, value);
    }

    /// <summary>
    /// Also defaults to null, matching IconNameProperty.
    /// </summary>
    public static readonly DependencyProperty ChevronIconNameProperty =
        DependencyProperty.Register(nameof(ChevronIconName), typeof(string), typeof(ChevronButton), new PropertyMetadata(default(string)));
    #endregion
}
