using System;
using NorneVex.Controls;
using NorneVex.ViewModels;
using Microsoft.Extensions.DependencyInjection;

namespace NorneVex.Views;

public sealed partial class WorkshiftDetailsPage : BasePage
{
    public WorkshiftDetailsViewModel ViewModel { get; }

    public WorkshiftDetailsPage()
    {
        this.InitializeComponent();
        // The view model is resolved from the shared container; GetRequiredService throws if it is
        // not registered rather than leaving ViewModel null.
        ViewModel = Ioc.Default.GetRequiredService<WorkshiftDetailsViewModel>();
        // Assigned after InitializeComponent, so bindings resolve against this view model.
        DataContext = ViewModel;
    }

    public WorkshiftDetailsPage(IntPtr handle) : base(handle)
    {
    }

    public WorkshiftDetailsPage(ObjCRuntime.NativeHandle handle) : base(handle)
    {
    }
}
