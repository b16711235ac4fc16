using System.Runtime.CompilerServices;
using System.Windows.Input;
using NorneVex.Helpers.Commands;

namespace NorneVex.ViewModels;
public partial class PendingOperationViewModel : BaseViewModel
{
    /// <summary>
    /// Only assigned through the Notifications property setter shown here.
    /// </summary>
    private NotificationManager _notifications;

    public ICommand GoToPendingRequestCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public ICommand GoToPendingDecisionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public NotificationManager Notifications { get => _notifications; [MethodImpl(MethodImplOptions.NoInlining)] set => _notifications = value; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PendingOperationViewModel() : base()
    {
        GoToPendingRequestCommand = new AsyncRelayCommand(GoToPendingRequestAsyc);
        GoToPendingDecisionCommand = new AsyncRelayCommand(GoToPendingDecisionAsyc);
        // Started without awaiting so construction does not block; ConfigureAwait has no effect on
        // a discarded task and exceptions go unobserved.
        _ = PopulateDataAsync().ConfigureAwait(false);
    }
}
