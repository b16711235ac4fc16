using System.Diagnostics.CodeAnalysis;
using Lornetia.MobileApp.Shared.ApiResources.Notifications;
using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class PendingDecisionPage: BasePage {

    #region View
    [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
    [UnconditionalSuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "<Pending>")]
    public new BaseViewModel ViewModel => (BaseViewModel)base.ViewModel;
    public PendingDecisionPage() {
        InitializeComponent();
    }

    #endregion


    [DynamicDependency(nameof(ViewModel))]
    public PendingDecisionPage(nint handle): base(handle) {
        InitializeComponent();
    }
}
