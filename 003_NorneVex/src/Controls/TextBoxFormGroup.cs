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
}
