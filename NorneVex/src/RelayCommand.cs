using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace NorneVex
{
    /// <summary>
    /// A command whose sole purpose is to relay its functionality to other
    /// objects by invoking delegates. The default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RelayCommand : IRelayCommand
    {
        readonly Action execute;
        readonly Func<bool>? canExecute;
        /// <summary>
        /// Instantiates a <see cref="RelayCommand"/> that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <exception cref="ArgumentNullException">If the <paramref name="execute"/> is null.</exception>
        public RelayCommand(Action execute)
        {
            // Without canExecute the command can always execute.
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        /// <summary>
        /// Instantiates a <see cref="RelayCommand"/> whose execution status is given by <paramref name="canExecute"/>.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        /// <exception cref="ArgumentNullException">If either <paramref name="execute"/> or <paramref name="canExecute"/> is null.</exception>
        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }


        /// <summary>
        /// Event to notify changes in command state.
        /// </summary>
        public event EventHandler? CanExecuteChanged;
        
        /// <summary>
        /// Determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">This parameter will always be ignored.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>   
        public bool CanExecute(object? parameter)
        {
            // A missing predicate gives null, which is not false, so the result is true; only an
            // explicit false blocks execution.
            return canExecute?.Invoke() != false;
        }

        /// <summary>
        /// Raises the <see cref="CanExecuteChanged"/> event.
        /// </summary>
        public void NotifyCanExecuteChanged()
        {
            // Consumers such as bound buttons query CanExecute again only after this event, so
            // call it whenever the predicate's inputs change.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Executes the <see cref="RelayCommand"/> on the current command target.
        /// </summary>
        public void Execute(object? parameter)
        {
            // The parameter is ignored; this command never passes data to its action.
            execute();
        }
    }

    /// <summary>
    /// A generic command whose sole purpose is to relay its functionality to other
    /// objects by invoking delegates. The default return value for the CanExecute
    /// method is 'true'. This class allows you to accept command parameters in the
    /// Execute and CanExecute callback methods.
    /// </summary>
    /// <typeparam name="T">The type of the command parameter.</typeparam>
    /// <remarks>
    /// In more advanced scenarios, such as when using the Model-View-ViewModel (MVVM) 
    /// pattern in a Microsoft.UI.Xaml application, instead of using constant values to determine
    /// whether a command should execute it's common for the CanExecute method to
    /// invoke methods on the current view model. For more information, see MVVM
    /// at https://learn.microsoft.com/windows/uwp/data-binding/data-binding-and-mvvm
    /// </remarks>
    public sealed class RelayCommand<T> : IRelayCommand<T>
    {
        private readonly Action<T?> execute;
        private readonly Predicate<T?>? canExecute;

        /// <summary>
        /// Instantiates a <see cref="RelayCommand{T}"/> that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <exception cref="ArgumentNullException">If the <paramref name="execute"/> is null.</exception>
        public RelayCommand(Action<T?> execute)
        {
            ArgumentNullException.ThrowIfNull(execute);

            this.execute = execute;
        }

        /// <summary>
        /// Instantiates a <see cref="RelayCommand{T}"/> whose execution status is given by <paramref name="canExecute"/>.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        /// <exception cref="ArgumentNullException">If either <paramref name="execute"/> or <paramref name="canExecute"/> is null.</exception>
        public RelayCommand(Action<T?> execute, Predicate<T?> canExecute)
        {
            ArgumentNullException.ThrowIfNull(execute);
            ArgumentNullException.ThrowIfNull(canExecute);

            this.execute = execute;
            this.canExecute = canExecute;
        }


        /// <summary>
        /// Event to notify changes in command state.
        /// </summary>
        public event EventHandler? CanExecuteChanged;

        /// <inheritdoc/>
        public void NotifyCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Determines whether the command can execute with the given parameter.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(T? parameter)
        {
            // As in the non-generic command, an absent predicate means the command can execute.
            return canExecute?.Invoke(parameter) != false;
        }

        /// <summary>
        /// Determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>   
        public bool CanExecute(object? parameter)
        {
            // A parameter that is not a T, including null, is replaced by default(T) instead of
            // throwing; for value types this evaluates, for example, 0 or false.
            return CanExecute(parameter is T value ? value : default);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object? parameter)
        {
            // Same mapping as CanExecute: a mismatched parameter runs the action with default(T)
            // instead of raising an error.
            Execute(parameter is T value ? value : default);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(T? parameter)
        {
            execute(parameter);
        }

        /// <summary>
        /// Throws when an invalid parameter is used.
        /// </summary>
        /// <param name="parameter">The input parameter that failed the cast.</param>
        [DoesNotReturn]
        internal static void ThrowArgumentExceptionForInvalidCommandArgument(object? parameter)
        {
            // Marked DoesNotReturn so flow analysis treats a call site as ending there.
            throw new ArgumentException($"The parameter {parameter} can't be casted to type {typeof(T)}");
        }
    }


}
