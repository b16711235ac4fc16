namespace NorneVex.Controls;

/// <summary>
/// The state a form group shows its field in.
/// </summary>
public enum FormState
{
    Normal,
    Focused,
}

/// <summary>
/// A form group around any field: a header above, a helper text below.
/// </summary>
public class MaterialTextBoxFormGroup : ContentControl
{
    public MaterialTextBoxFormGroup() => DefaultStyleKey = typeof(MaterialTextBoxFormGroup);

    public object Header { get; set; }
    public string HelperText { get; set; }
    public FormState FormState { get; set; }
    public bool IsHelperTextSpacerVisible { get; set; }
}
