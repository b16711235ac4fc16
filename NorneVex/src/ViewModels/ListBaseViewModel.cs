/*
 * Base for list pages: RefreshCommand sets IsLoading, waits half a second, calls the subclass's
 * LoadItems, then clears IsLoading, and Enabled follows IsLoading for binding.
 */
using NorneVex.Helpers.Commands;

namespace NorneVex.ViewModels;

public abstract class ListBaseViewModel : BaseViewModel
{
    private bool _isLoading;
    private bool _isEmpty;
    private bool _hasError;
    private string _errorMessage;

    public bool IsLoading
    {
        get => _isLoading;
        // Enabled is computed from the field, so its change is raised here whenever IsLoading
        // changes.
        set { SetProperty(ref _isLoading, value, () => { OnPropertyChanged(nameof(Enabled)); }); }
    }

    /// <summary>
    /// The list's commands are enabled while it is not loading.
    /// </summary>
    public bool Enabled => !_isLoading;

    public bool HasError
    {
        get => _hasError;
        set { SetProperty(ref _hasError, value); }
    }

    public bool IsEmpty
    {
        get => _isEmpty;
        set { SetProperty(ref _isEmpty, value); }
    }

    public new string ErrorMessage
    {
        get => _errorMessage;
        set { SetProperty(ref _errorMessage, value); }
    }

    private readonly IAsyncRelayCommand _refreshCommand;
    public IAsyncRelayCommand RefreshCommand => _refreshCommand;

    public ListBaseViewModel()
    {
        _refreshCommand = new AsyncRelayCommand(Refresh);
    }

    private async Task Refresh()
    {
        IsLoading = true;
        // A fixed 500 ms pause runs before every load, even when the items would come back at
        // once.
        await Task.Delay(500);
        await LoadItems();
        IsLoading = false;
    }

    protected abstract Task LoadItems();
}
