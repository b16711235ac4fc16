using System;
using System.Runtime.InteropServices.WindowsRuntime;
using NorneVex.Animations;
using NorneVex.Controls.FaceCapture;
using NorneVex.Extensions;
using NorneVex.Helpers;
using NorneVex.ViewModels.Attendances;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using SkiaSharp;

namespace NorneVex.Controls;

[TextLocalize]
public sealed partial class AddMyFacePage : BasePage
{
    /// <summary>
    /// Throws on first access if ViewModel is missing or of another type, so a wrong view mapping
    /// fails loudly.
    /// </summary>
    public UploadEmployeeFaceViewModel ViewModelInstance => ViewModel as UploadEmployeeFaceViewModel ?? throw new InvalidOperationException("Unable to resolve view model for type) 'UploadEmployeeFaceViewModel'.");

    public AddMyFacePage()
    {
        this.InitializeComponent();
    }
}
