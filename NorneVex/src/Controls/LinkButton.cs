/*
 * Declares LinkButton, a templated Control whose constructor and OnApplyTemplate override add no
 * behavior.
 */
using System.Runtime.CompilerServices;
using Foundation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Shapes;

namespace NorneVex.Controls;

[Register]
public sealed partial class LinkButton : Control
{
    public LinkButton()
    {
    }
    
    protected override void OnApplyTemplate()
    {
    }
}
