/*
 * SplitView subclass with no added members, marked with Foundation.Register.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorneVex.Controls;

[Foundation.Register]
public sealed class LornetiaNavigationPane : SplitView
{
}
