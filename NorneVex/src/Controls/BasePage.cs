using Microsoft.UI;
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using NorneVex.ViewModels;
using Windows.UI;

namespace NorneVex.Controls;

public partial class BasePage : Page, System.ComponentModel.INotifyPropertyChanged
{
    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    protected void OnNotifyPropertyChanged(string propertyName)
        => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// Length of the page transitions, in milliseconds.
    /// </summary>
    private const int AnimationDuration = 300;

    /// <summary>
    /// The view models that load once the page's entrance animation ends.
    /// </summary>
    public List<BaseViewModel> ViewModels { get; } = new();

    /// <summary>
    /// Shows or hides the page in the navigation view's stack.
    /// </summary>
    public new bool IsVisible
    {
        get => Visibility == Visibility.Visible;
        set => Visibility = value ? Visibility.Visible : Visibility.Collapsed;
    }

    public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(BasePage), new PropertyMetadata(false));

    /// <summary>
    /// Whether the page's view model is at work.
    /// </summary>
    public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }

    public static readonly DependencyProperty BusyMessageProperty = DependencyProperty.Register(nameof(BusyMessage), typeof(string), typeof(BasePage), new PropertyMetadata(null));

    public string BusyMessage { get => (string)GetValue(BusyMessageProperty); set => SetValue(BusyMessageProperty, value); }

    /// <summary>
    /// A form's fields raise no change, so the submit guard is asked again at each click; an
    /// incomplete form sends nothing.
    /// </summary>
    protected static async Task SubmitIfAllowedAsync(NorneVex.Helpers.Commands.IAsyncRelayCommand command)
    {
        command.NotifyCanExecuteChanged();
        if (command.CanExecute(null))
            await command.ExecuteAsync(null);
    }
}
