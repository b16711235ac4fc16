namespace NorneVex.Helpers.Commands;

/// <summary>
/// The project's IAsyncRelayCommand&lt;T&gt; over the served CommunityToolkit.Mvvm AsyncRelayCommand&lt;T&gt;
/// (a sealed class, so it is held rather than derived from); it serves as the toolkit's interface too.
/// </summary>
public sealed class AsyncRelayCommand<T> : IAsyncRelayCommand<T>, CommunityToolkit.Mvvm.Input.IAsyncRelayCommand<T>
{
    private readonly CommunityToolkit.Mvvm.Input.AsyncRelayCommand<T> _command;

    public AsyncRelayCommand(Func<T, Task> execute) => _command = new(execute);

    public AsyncRelayCommand(Func<T, Task> execute, Predicate<T> canExecute) => _command = new(execute, canExecute);

    /// <summary>
    /// Runs only the last of the calls made within the delay (a search waits until typing pauses);
    /// without canExecute it can always run.
    /// </summary>
    public AsyncRelayCommand(Func<T, Task> execute, Predicate<T> canExecute, TimeSpan delay)
    {
        var calls = 0;
        _command = new(async value =>
        {
            var call = Interlocked.Increment(ref calls);
            await Task.Delay(delay);
            if (call == Volatile.Read(ref calls))
                await execute(value);
        }, canExecute ?? (_ => true), CommunityToolkit.Mvvm.Input.AsyncRelayCommandOptions.AllowConcurrentExecutions);
    }

    public event EventHandler CanExecuteChanged
    {
        add => _command.CanExecuteChanged += value;
        remove => _command.CanExecuteChanged -= value;
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        add => _command.PropertyChanged += value;
        remove => _command.PropertyChanged -= value;
    }

    public Task ExecutionTask => _command.ExecutionTask;

    public bool CanBeCanceled => _command.CanBeCanceled;

    public bool IsCancellationRequested => _command.IsCancellationRequested;

    public bool IsRunning => _command.IsRunning;

    public bool CanExecute(T parameter) => _command.CanExecute(parameter);

    public bool CanExecute(object parameter) => _command.CanExecute(parameter);

    public void Execute(T parameter) => _command.Execute(parameter);

    public void Execute(object parameter) => _command.Execute(parameter);

    public Task ExecuteAsync(T parameter) => _command.ExecuteAsync(parameter);

    public Task ExecuteAsync(object parameter) => _command.ExecuteAsync(parameter);

    public void Cancel() => _command.Cancel();

    public void NotifyCanExecuteChanged() => _command.NotifyCanExecuteChanged();
}
