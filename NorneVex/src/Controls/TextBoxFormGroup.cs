using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Controls;

/// <summary>
/// A text field of a form.
/// </summary>
public class TextBoxFormGroup : TextBox
{
    /// <summary>
    /// What the field holds, such as "Email".
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// The label the empty field shows.
    /// </summary>
    public string LabelText { get => PlaceholderText; set => PlaceholderText = value; }

    /// <summary>
    /// The message for the field left empty.
    /// </summary>
    public string RequiredText { get; set; }

    /// <summary>
    /// Whether the field holds a secret, such as a code.
    /// </summary>
    public bool IsPasswordTextBox { get; set; }
}
