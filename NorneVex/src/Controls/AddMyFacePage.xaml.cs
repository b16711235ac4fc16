/*
 * Holds an AddMyFaceViewModel received from the container and exposes it through
 * ViewModelInstance, which throws when it is missing.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using NorneVex.Controls;
using NorneVex.Controls.FaceCapture;
using NorneVex.Helpers;
using NorneVex.ViewModels;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using SkiaSharp;

namespace NorneVex.Views;

public sealed partial class AddMyFacePage : BasePage
{
    public AddMyFaceViewModel ViewModelInstance => ViewModel ?? throw new InvalidOperationException("Unable to resolve view model for type) 'AddMyFaceViewModel'.");

    /// <summary>
    /// The view model is set before InitializeComponent, so it is in place while the XAML loads,
    /// and is then added to the base page's ViewModels list.
    /// </summary>
    public AddMyFacePage(AddMyFaceViewModel viewModel)
    {
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
