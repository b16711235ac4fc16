using NorneVex.ViewModels;

namespace NorneVex.Views;

public sealed partial class PendingRequestPage : Controls.BasePage
{
    /// <summary>
    /// Typed as BaseViewModel, so callers see only members BaseViewModel declares.
    /// </summary>
    public BaseViewModel ViewModel { get; }
}
