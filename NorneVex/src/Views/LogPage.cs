/*
 * Builds a page that creates its own LogViewModel during construction and exposes it through a
 * property that never changes afterward.
 */
using System.Runtime.CompilerServices;

using global::System;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Media.Media3D;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Media.Imaging;
using NorneVex.Controls;
using NorneVex.ViewModels;
using Uno.Disposables;

namespace NorneVex.Views;

public sealed partial class LogPage : BasePage
{
    /// <summary>
    /// Get-only, so it can be assigned only in the constructor.
    /// </summary>
    public LogViewModel ViewModel { get; }

    public LogPage()
    {
        // Set before InitializeComponent so the property is already non-null when component
        // initialization runs.
        ViewModel = new LogViewModel();
        InitializeComponent();
    }
}
