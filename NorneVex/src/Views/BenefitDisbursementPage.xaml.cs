/*
 * Page whose constructor stores its view model, makes it the binding source, builds the markup,
 * then adds it to the base page's ViewModels collection.
 */
namespace NorneVex.Views;

using NorneVex.Controls;
using ViewModels;
/// <summary>
/// Pengajuan Benefit.
/// </summary>
public sealed partial class BenefitDisbursementPage : BasePage
{
    #region ViewModel
    /// <summary>
    /// Gets the ViewModel.
    /// </summary>
    public BenefitDisbursementViewModel? ViewModel { get; }
    #endregion ViewModel

    public BenefitDisbursementPage(BenefitDisbursementViewModel viewModel)
    {
        ViewModel = viewModel;
        // Set before InitializeComponent so the markup's bindings resolve against this view model
        // when they are built.
        DataContext = viewModel;
        InitializeComponent();
        ViewModels.Add(viewModel);
    }
}
