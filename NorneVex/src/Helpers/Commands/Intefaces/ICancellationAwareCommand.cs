using System.Runtime.CompilerServices;
using NorneVex.Helpers.Commands;

namespace NorneVex.Helpers.Commands.Intefaces;

/// <summary>
/// An interface to denote a command that supports cancellation.
/// </summary>
public interface ICancellationAwareCommand
{
    /// <summary>
    /// Lets callers check that cancellation is supported before offering a cancel action.
    /// </summary>
    bool IsCancellationSupported
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }
}
