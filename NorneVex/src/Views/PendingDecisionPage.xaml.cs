/*
 * Hosts the pending-decision view model: the constructor stores it, builds the markup, then adds
 * it to the base page's ViewModels collection.
 */
using System.Diagnostics.CodeAnalysis;
using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class PendingDecisionPage: BasePage {

    #region View
    [UnconditionalSuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
    [UnconditionalSuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "<Pending>")]
    public PendingDecisionViewModel ViewModel { get; }
    /// <summary>
    /// Keeps the ViewModel property from being trimmed away even though it is only reached
    /// dynamically.
    /// </summary>
    [DynamicDependency(nameof(ViewModel))]
    public PendingDecisionPage(PendingDecisionViewModel viewModel) {
        ViewModel = viewModel;
        InitializeComponent();
        ViewModels.Add(ViewModel);
    }

    #endregion

}
