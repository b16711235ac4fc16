/*
 * Defines one asynchronous activation step, run by awaiting Activate.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorneVex.Activations;

public interface IActivationHandler
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task Activate();
}
