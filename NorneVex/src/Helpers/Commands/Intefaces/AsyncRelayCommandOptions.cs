using System;

namespace NorneVex.Helpers.Commands.Intefaces;

/// <summary>
/// An <see langword="enum"/> that indicates some options to configure the behavior of <see cref="NorneVex.Helpers.Commands.IAsyncRelayCommand"/> instances.
/// </summary>
[Flags]
public enum AsyncRelayCommandOptions
{
    /// <summary>
    /// No option is selected and all the settings will be left to their default values.
    /// </summary>
    None = 0b00,

    /// <summary>
    /// Configures the <see cref="NorneVex.Helpers.Commands.IAsyncRelayCommand"/> instance so that it does not wait for the previous execution to complete before
    /// triggering a new execution when <see cref="NorneVex.Helpers.Commands.IRelayCommand.Execute"/> is invoked. When this setting is enabled, external event handlers attached
    /// to <see cref="System.Windows.Input.ICommand.CanExecuteChanged"/> might be invoked concurrently from different threads (similarly to the behavior of regular commands).
    /// </summary>
    AllowConcurrentExecutions = 0b01,

    /// <summary>
    /// Configures the <see cref="NorneVex.Helpers.Commands.IAsyncRelayCommand"/> instance so that any exception that might be thrown by the wrapped delegate will be posted to
    /// the <see cref="System.Threading.Tasks.TaskScheduler"/> that is current at the time of creation of the command, rather than being thrown on the synchronization context
    /// that is currently in use when the delegate is being executed and possibly awaited. If the target <see cref="System.Threading.Tasks.TaskScheduler"/> cannot be found in
    /// advance, consider using <see cref="System.Threading.Tasks.TaskScheduler.Default"/> instead.
    /// </summary>
    FlowExceptionsToTaskScheduler = 0b10
}
