using NorneVex.Controls;
using NorneVex.ViewModels;
using System;
using Microsoft.Extensions.DependencyInjection;

namespace NorneVex.Views;

public sealed partial class WorkshiftDetailsPage : BasePage
{
    public WorkshiftDetailsViewModel ViewModel { get; }

    public WorkshiftDetailsPage(WorkshiftDetailsViewModel viewModel)
    {
        // Set before InitializeComponent, so bindings resolve against this view model.
        ViewModel = viewModel;
        this.InitializeComponent();
        ViewModels.Add(ViewModel);
    }
}
