namespace NorneVex.Helpers.Commands;

/// <summary>
/// The name the paged lists call NotifyCanExecuteChanged by.
/// </summary>
public static class RelayCommandExtensions
{
    public static void OnCanExecuteChanged(this IRelayCommand command) => command.NotifyCanExecuteChanged();
}
