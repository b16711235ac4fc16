using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Controls;

/// <summary>
/// A password field of a form.
/// </summary>
public class PasswordBoxFormGroup : PasswordBox
{
}
