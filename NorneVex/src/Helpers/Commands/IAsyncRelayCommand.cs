/*
 * Extends IRelayCommand with an awaitable execution that exposes its task, its running state and
 * cancellation, so callers can await, watch or cancel the work.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NorneVex.Helpers.Commands.Intefaces;

namespace NorneVex.Helpers.Commands;

public interface IAsyncRelayCommand : IRelayCommand
{
    /// <summary>
    /// The parameter is untyped here; the generic IAsyncRelayCommand&lt;T&gt; adds a typed
    /// overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task ExecuteAsync(object parameter);

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Cancel();

    Task ExecutionTask
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    bool CanBeCanceled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    bool IsCancellationRequested
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    bool IsRunning
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}
