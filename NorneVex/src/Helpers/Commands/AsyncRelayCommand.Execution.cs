/*
 * Runs the command's delegate and keeps its running state observable: ExecuteAsync starts the
 * plain or cancelable delegate, records the task, raises notifications before and after it ends
 * and, unless told otherwise, rethrows its failure.
 */
using System.Threading;
using NorneVex.Helpers.Commands.Intefaces;

namespace NorneVex.Helpers.Commands
{
    public partial class AsyncRelayCommand
    {
        /// <summary>
        /// False while a run is in progress, unless concurrent runs are allowed.
        /// </summary>
        public bool CanExecute(object? parameter)
        {
            // A null canExecute counts as allowing the run, since null != false.
            return canExecute?.Invoke() != false
                && ((options & AsyncRelayCommandOptions.AllowConcurrentExecutions) != 0 || !IsRunning);
        }

        public Task ExecuteAsync(object? parameter)
        {
            Task task;
            if (execute is not null)
            {
                task = execute();
            }
            else
            {
                // Each new run cancels the previous run's token before replacing it, so only the
                // latest cancelable run keeps an uncancelled token.
                cancellationTokenSource?.Cancel();
                cancellationTokenSource = new CancellationTokenSource();
                task = cancelableExecute!(cancellationTokenSource.Token);
            }

            ExecutionTask = task;
            NotifyRunningChanged();
            // The after-run notification goes back to the caller's synchronization context when
            // there is one, so bound UI updates on that thread.
            _ = task.ContinueWith(_ => NotifyRunningChanged(), SynchronizationContext.Current is null ? TaskScheduler.Default : TaskScheduler.FromCurrentSynchronizationContext());

            if ((options & AsyncRelayCommandOptions.FlowExceptionsToTaskScheduler) == 0)
            {
                AwaitAndThrowIfFailed(task);
            }

            return task;
        }

        private void NotifyRunningChanged()
        {
            PropertyChanged?.Invoke(this, ExecutionTaskChangedEventArgs);
            PropertyChanged?.Invoke(this, IsRunningChangedEventArgs);
            PropertyChanged?.Invoke(this, CanBeCanceledChangedEventArgs);
            NotifyCanExecuteChanged();
        }
    }
}
