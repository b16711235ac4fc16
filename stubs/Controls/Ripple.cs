// Stands in for Uno.Material's Ripple (Uno.Material is not on the package source): a plain content
// control that shows its content, without the touch ripple.
namespace Uno.Material;

public class Ripple : Microsoft.UI.Xaml.Controls.ContentControl
{
}
