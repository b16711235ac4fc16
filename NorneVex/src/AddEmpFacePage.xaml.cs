/*
 * Hosts the page for adding an employee face: the constructor takes the injected view model,
 * stores it, builds the markup, then adds it to ViewModels.
 */
using System.Text.Json;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Controls;
using NorneVex.Helpers;
using NorneVex.Models;
using NorneVex.ViewModels;
using Microsoft.Extensions.Logging;

namespace NorneVex.Views;

public sealed partial class AddEmpFacePage : BasePage
{
    /// <summary>
    /// Throws instead of returning null when ViewModel is missing.
    /// </summary>
    public AddEmpFaceViewModel ViewModelInstance => ViewModel ?? throw new InvalidOperationException("Unable to resolve view model for type) 'AddEmpFaceViewModel'.");

    public AddEmpFacePage(AddEmpFaceViewModel viewModel)
    {
        // Assigned before InitializeComponent, so ViewModelInstance does not throw if it is read
        // while the markup loads.
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
