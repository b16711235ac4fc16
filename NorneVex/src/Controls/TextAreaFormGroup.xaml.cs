/*
 * Hosts a text input whose minimum height comes from Rows and whose last grid row switches to star
 * sizing once the input grows tall.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace NorneVex.Controls;

public sealed partial class TextAreaFormGroup : FormGroupBase
{
    public TextAreaFormGroup()
    {
        InitializeComponent();
    }

    /// <summary>
    /// How many lines of text the box shows before it grows.
    /// </summary>
    public int Rows
    {
        // Each row counts as 24 pixels, so Rows = 3 gives a minimum height of 72.
        set => InputElement.MinHeight = value * 24;
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // Above 100 pixels, the last row fills the remaining space and the caret moves to the end
        // of the text.
        if (InputElement.ActualHeight > 100)
        {
            MainGrid.RowDefinitions[^1].Height = new GridLength(1, GridUnitType.Star);
            InputElement.SelectionStart = InputElement.Text.Length;
        }
        else
        {
            MainGrid.RowDefinitions[^1].Height = GridLength.Auto;
        }
    }
}
