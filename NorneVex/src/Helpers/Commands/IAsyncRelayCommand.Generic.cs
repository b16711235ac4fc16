using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NorneVex.Helpers.Commands.Intefaces;

namespace NorneVex.Helpers.Commands;

/// <inheritdoc cref="IAsyncRelayCommand"/>
/// <typeparam name="T">The type of parameter being passed as input to the callbacks.</typeparam>
public interface IAsyncRelayCommand<in T> : IAsyncRelayCommand, IRelayCommand<T>
{
    /// <summary>
    /// Typed overload of ExecuteAsync; the in modifier lets a command for a base type stand where a
    /// derived type is expected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task ExecuteAsync(T parameter);
}
