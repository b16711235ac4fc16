// RtlWrapPanel.cs

using Foundation;

namespace NorneVex.Controls;

[Register(nameof(RtlWrapPanel))]
public class RtlWrapPanel : Microsoft.UI.Xaml.Controls.Panel
{ }
