namespace NorneVex.Views;

using ViewModels;
/// <summary>
/// Pengajuan Benefit.
/// </summary>
[Register]
public sealed partial class BenefitDisbursementPage : BasePage
{
    #region ViewModel
    /// <summary>
    /// Gets the ViewModel.
    /// </summary>
    public BenefitDisbursementViewModel? ViewModel { get; } = ServicesLocator.Resolve<BenefitDisbursementViewModel>();
    #endregion ViewModel
}
