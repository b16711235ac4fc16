using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Input;
using NorneVex.Helpers.Commands.Intefaces;

namespace NorneVex.Helpers.Commands
{
    //
    // Summary:
    //     An implementation of IAsyncRelayCommand
    //     which also notifies that the ICommand.CanExecuteChanged
    //     event when its AsyncRelayCommand.IsRunning property
    //     changes.
    public partial class AsyncRelayCommand : IAsyncRelayCommand, IRelayCommand, ICommand, INotifyPropertyChanged, ICancellationAwareCommand
    {
        /// <summary>
        /// These argument objects are shared and built once, so raising a change event does not
        /// allocate.
        /// </summary>
        internal static readonly PropertyChangedEventArgs ExecutionTaskChangedEventArgs = new PropertyChangedEventArgs("ExecutionTask");

        internal static readonly PropertyChangedEventArgs CanBeCanceledChangedEventArgs = new PropertyChangedEventArgs("CanBeCanceled");

        internal static readonly PropertyChangedEventArgs IsCancellationRequestedChangedEventArgs = new PropertyChangedEventArgs("IsCancellationRequested");

        internal static readonly PropertyChangedEventArgs IsRunningChangedEventArgs = new PropertyChangedEventArgs("IsRunning");

        private readonly Func<Task>? execute;

        private readonly Func<CancellationToken, Task>? cancelableExecute;

        private readonly Func<bool>? canExecute;

        private readonly AsyncRelayCommandOptions options;

        private CancellationTokenSource? cancellationTokenSource;

        private Task? executionTask;

        public Task? ExecutionTask
        {
            get => executionTask;
            private set => executionTask = value;
        }

        public bool IsCancellationRequested => cancellationTokenSource?.IsCancellationRequested == true;

        /// <summary>
        /// Cancellation is supported only when the command was built with a token-taking delegate.
        /// </summary>
        bool ICancellationAwareCommand.IsCancellationSupported => cancelableExecute != null;

        /// <summary>
        /// True only while a run is in progress and the delegate accepts a token.
        /// </summary>
        public bool CanBeCanceled
        {
            get
            {
                if (IsRunning)
                {
                    return ((ICancellationAwareCommand)this).IsCancellationSupported;
                }
                return false;
            }
        }

        /// <summary>
        /// A null ExecutionTask counts as not running.
        /// </summary>
        public bool IsRunning => ExecutionTask is { IsCompleted: false };

        public event PropertyChangedEventHandler? PropertyChanged;

        public event EventHandler? CanExecuteChanged;

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   execute:
        //     The execution logic.
        public AsyncRelayCommand(Func<Task> execute)
            : this(execute, null, AsyncRelayCommandOptions.None)
        {
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   execute:
        //     The execution logic.
        //
        //   options:
        //     The AsyncRelayCommandOptions value to configure
        //     the input IAsyncRelayCommand instance.
        public AsyncRelayCommand(Func<Task> execute, AsyncRelayCommandOptions options)
            : this(execute, null, options)
        {
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   cancelableExecute:
        //     The cancelable execution logic.
        public AsyncRelayCommand(Func<CancellationToken, Task> cancelableExecute)
            : this(cancelableExecute, null, AsyncRelayCommandOptions.None)
        {
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   cancelableExecute:
        //     The cancelable execution logic.
        //
        //   options:
        //     The AsyncRelayCommandOptions value to configure
        //     the input IAsyncRelayCommand instance.
        public AsyncRelayCommand(Func<CancellationToken, Task> cancelableExecute, AsyncRelayCommandOptions options)
            : this(cancelableExecute, null, options)
        {
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   execute:
        //     The execution logic.
        //
        //   canExecute:
        //     The execution status logic.
        public AsyncRelayCommand(Func<Task> execute, Func<bool>? canExecute)
            : this(execute, canExecute, AsyncRelayCommandOptions.None)
        {
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   execute:
        //     The execution logic.
        //
        //   canExecute:
        //     The execution status logic.
        //
        //   options:
        //     The AsyncRelayCommandOptions value to configure
        //     the input IAsyncRelayCommand instance.
        public AsyncRelayCommand(Func<Task> execute, Func<bool>? canExecute, AsyncRelayCommandOptions options)
        {
            // Only one of execute or cancelableExecute is ever set, depending on which constructor
            // is used.
            this.execute = execute;
            this.canExecute = canExecute;
            this.options = options;
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   cancelableExecute:
        //     The cancelable execution logic.
        //
        //   canExecute:
        //     The execution status logic.
        public AsyncRelayCommand(Func<CancellationToken, Task> cancelableExecute, Func<bool>? canExecute)
            : this(cancelableExecute, canExecute, AsyncRelayCommandOptions.None)
        {
        }

        //
        // Summary:
        //     Initializes a new instance of the AsyncRelayCommand
        //     class with the execution logic and the optional execution conditions.
        //
        // Parameters:
        //   cancelableExecute:
        //     The cancelable execution logic.
        //
        //   canExecute:
        //     The execution status logic.
        //
        //   options:
        //     The AsyncRelayCommandOptions value to configure
        //     the input IAsyncRelayCommand instance.
        public AsyncRelayCommand(Func<CancellationToken, Task> cancelableExecute, Func<bool>? canExecute, AsyncRelayCommandOptions options)
        {
            this.cancelableExecute = cancelableExecute;
            this.canExecute = canExecute;
            this.options = options;
        }

        public void NotifyCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Execute(object? parameter)
        {
            // Returns as soon as the task is started; the result is discarded, and Execute passes
            // no token of its own.
            _ = ExecuteAsync(default(CancellationToken));
        }

        /// <summary>
        /// Reads the field into a local once, so the check and the Cancel call act on the same
        /// source.
        /// </summary>
        public void Cancel()
        {
            CancellationTokenSource? cancellationTokenSource = this.cancellationTokenSource;
            // Cancels at most once per source; when a cancellation has already been requested, no
            // change notification is raised again.
            if (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
            {
                cancellationTokenSource.Cancel();
                PropertyChanged?.Invoke(this, IsCancellationRequestedChangedEventArgs);
            }
        }

        /// <summary>
        /// Being async void, any exception from the awaited task is rethrown with no caller to
        /// catch it.
        /// </summary>
        internal static async void AwaitAndThrowIfFailed(Task executionTask)
        {
            await executionTask;
        }
    }
}
