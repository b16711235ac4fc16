#pragma warning disable 1591

namespace NorneVex
{
    /// <summary>
    /// Provides navigation functionality for the application, enabling route-based transitions and modal management.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Gets the current route path.
        /// </summary>
        string CurrentRoute
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            
        }
        /// <summary>
        /// Closes the currently active modal.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CloseModal();
        /// <summary>
        /// Navigates back to the previous page.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task GoBack(bool isModal = false);
        /// <summary>
        /// Navigates to the specified route, optionally passing data to the target page.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task NavigateTo(string route, object data = null);
        /// <summary>
        /// Displays an alert dialog with a title, body text, and alert type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task ShowAlert(string title, string body, global::NorneVex.Controls.AlertType alertType);
        /// <summary>
        /// Displays an alert dialog with a title and alert type without additional body text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task ShowAlert(string title, global::NorneVex.Controls.AlertType type);
        /// <summary>
        /// Displays an alert dialog and waits until the user dismisses it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task ShowAlertAndWait(string title, string body, global::NorneVex.Controls.AlertType alertType);
        /// <summary>
        /// Displays a confirmation prompt and returns the user's response.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task<bool> ShowConfirm(string title, string body);
        /// <summary>
        /// Displays the specified control as a modal overlay.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task ShowModal(global::Microsoft.UI.Xaml.Controls.Control modal);
        /// <summary>
        /// Displays a picker modal and returns the selected item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        global::System.Threading.Tasks.Task<object> ShowPicker<T>(global::System.Collections.Generic.IList<T> items, object selectedItem = null);
    }
    /// <summary>
    /// Provides access to command logic and change notification for a command.
    /// </summary>
    public interface IRelayCommand : global::System.Windows.Input.ICommand
    {
        /// <summary>
        /// Notifies that the result of CanExecute may have changed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void NotifyCanExecuteChanged();
    }
    /// <summary>
    /// Provides access to command logic and change notification for a command taking a typed parameter.
    /// </summary>
    /// <typeparam name="T">The type of parameter being passed as input to the command.</typeparam>
    public interface IRelayCommand<in T> : NorneVex.IRelayCommand, global::System.Windows.Input.ICommand
    {
        /// <summary>
        /// Determines whether this <see cref="IRelayCommand{T}"/> can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to <see langword="null"/>.</param>
        /// <returns><see langword="true"/> if this <see cref="IRelayCommand{T}"/> can be executed; otherwise, <see langword="false"/>.</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool CanExecute(T parameter);
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to <see langword="null"/>.</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Execute(T parameter);
    }
}
#pragma warning restore 1591
