/*
 * Exposes navigation commands for pending requests and decisions, holds the notification manager
 * for binding, and starts loading data when built.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Managers;

namespace NorneVex.ViewModels;
public partial class PendingOperationViewModel : BaseViewModel
{
    private NotificationManager _notifications;

    public ICommand GoToPendingRequestCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public ICommand GoToPendingDecisionCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    /// <summary>
    /// The setter assigns the field directly, so replacing the manager raises no change
    /// notification.
    /// </summary>
    public NotificationManager Notifications { get => _notifications; [MethodImpl(MethodImplOptions.NoInlining)] set => _notifications = value; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PendingOperationViewModel(IEmployeeService employeeService) : base()
    {
        _employeeService = employeeService;
        GoToPendingRequestCommand = new AsyncRelayCommand(GoToPendingRequestAsyc);
        GoToPendingDecisionCommand = new AsyncRelayCommand(GoToPendingDecisionAsyc);
        // The load is started without being awaited, so construction returns before the data
        // arrives.
        _ = PopulateDataAsync().ConfigureAwait(false);
    }
}
