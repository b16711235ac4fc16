/*
 * User control made entirely in its XAML; the constructor only loads it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Uno.WinUI;

namespace NorneVex.Controls;

public sealed partial class AlertModal : UserControl
{
    public AlertModal()
    {
        this.InitializeComponent();
    }
}
