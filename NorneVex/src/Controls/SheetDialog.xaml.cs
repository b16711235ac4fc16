/*
 * Names two horizontal flow directions; LeftToRight is zero, so it is the enum's default.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorneVex.Controls;

public enum ElementFlowDirection
{
    LeftToRight = 0,
    RightToLeft = 1
}
