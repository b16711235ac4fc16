namespace NorneVex.Controls;

/// <summary>
/// Runs a piece of work behind a modal that shows a spinner and a message, then tells its end.
/// </summary>
public static class LoadingOverlay
{
    public static async Task RunWithLoadingAsync(Func<Task> work, string message = null, string completeMessage = null)
    {
        var navigation = App.GetService<INavigationService>();
        var text = new TextBlock { Text = message };
        await navigation.ShowModal(new ModalDialog { Content = new StackPanel { Spacing = 12, Children = { new ProgressRing { IsActive = true }, text } } });
        try
        {
            await work();
        }
        finally
        {
            navigation.CloseModal();
        }
        if (completeMessage is not null)
            await navigation.ShowAlert(completeMessage, AlertType.Success);
    }
}
