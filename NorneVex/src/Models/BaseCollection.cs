using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Data;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using System.Collections.Specialized;
using System.Windows.Input;
using Lornetia.MobileApp.Shared;
using NorneVex.Helpers.Commands;

namespace NorneVex.Models;

public abstract partial class BaseCollection<TModel> : ObservableCollection<TModel>, ISupportIncrementalLoading
{
    /// <summary>
    /// Each collection starts with its own live cancellation source.
    /// </summary>
    protected CancellationTokenSource _ctk = new();

    #region Properties

    /// <summary>
    /// Event-args instances are cached as statics so raising these notifications allocates nothing
    /// per call.
    /// </summary>
    private static readonly PropertyChangedEventArgs TotalCountProperty = new PropertyChangedEventArgs(nameof(TotalCount));

    private bool _isBusy;

    private bool _IsEmpty;

    private bool _hasError;

    private string _errorMessage;

    private static readonly PropertyChangedEventArgs ErrorMessageProperty = new PropertyChangedEventArgs(nameof(ErrorMessage));

    public string ErrorMessage
    {
        get => _errorMessage;
        set => SetProperty(ref _errorMessage, value, ErrorMessageProperty);
    }

    private static readonly PropertyChangedEventArgs IsEmptyProperty = new PropertyChangedEventArgs(nameof(IsEmpty));
    public bool IsEmpty
    {
        get => _IsEmpty;
        set => SetProperty(ref _IsEmpty, value, IsEmptyProperty);
    }

    private static readonly PropertyChangedEventArgs IsBusyProperty = new PropertyChangedEventArgs(nameof(IsBusy));

    public bool IsBusy
    {
        get => _isBusy;
        set => SetProperty(ref _isBusy, value, IsBusyProperty);
    }

    private static readonly PropertyChangedEventArgs HasErrorProperpty = new PropertyChangedEventArgs(nameof(HasError));

    public bool HasError
    {
        get => _hasError;
        set => SetProperty(ref _hasError, value, HasErrorProperpty);
    }

    bool hasMoreItems;
    /// <summary>
    /// Part of ISupportIncrementalLoading; the view keeps asking for items while this is true.
    /// </summary>
    public bool HasMoreItems
    {
        get => hasMoreItems;
        // The setter is protected so only the collection decides when loading stops.
        protected set => SetProperty(ref hasMoreItems, value, new PropertyChangedEventArgs(nameof(HasMoreItems)));
    }

    int _totalCount;
    public int TotalCount
    {
        get => _totalCount;
        set => SetProperty(ref _totalCount, value, TotalCountProperty);
    }

    bool _isRefreshing, _isLoadingMore, _hasNoItem;
    public bool IsRefreshing { get => _isRefreshing; set => SetProperty(ref _isRefreshing, value, new PropertyChangedEventArgs(nameof(IsRefreshing))); }
    public bool IsLoadingMore { get => _isLoadingMore; set => SetProperty(ref _isLoadingMore, value, new PropertyChangedEventArgs(nameof(IsLoadingMore))); }

    /// <summary>
    /// True once a load ends with no item: the list shows its empty state.
    /// </summary>
    public bool HasNoItem { get => _hasNoItem; set => SetProperty(ref _hasNoItem, value, new PropertyChangedEventArgs(nameof(HasNoItem))); }

    /// <summary>
    /// The keyword sent with each page request; a refresh applies a new one.
    /// </summary>
    public string SearchString { get; set; }

    /// <summary>
    /// True when a refresh is started by code rather than by the user pulling the list.
    /// </summary>
    public bool RefreshFromCode { get; set; }

    public IAsyncRelayCommand RefreshCommand { get; protected set; }
    public IAsyncRelayCommand LoadMoreItemsCommand { get; protected set; }

    /// <summary>
    /// Handed to each item; opens the item's details page.
    /// </summary>
    public ICommand NotifyGeneratedDetailsPageCommand { get; protected set; }

    #endregion

    #region Methods

    protected void NotifyPropertyChanged(string propertyName) => OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// Tells the view the items changed wholesale (they were changed through Items, which raises nothing).
    /// </summary>
    protected void OnCollectionChanged()
    {
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    /// <summary>
    /// The command a list hands its items: it opens the item's details page with the item.
    /// </summary>
    public static ICommand OpenDetails(INavigationService navigation, string route) => new RelayCommand<object>(item => navigation.NavigateTo(route, item));

    /// <summary>
    /// Loads the first page each time the page showing the list is loaded.
    /// </summary>
    public void RefreshWhenLoaded(FrameworkElement page) => page.Loaded += (_, _) => RefreshCommand.Execute(null);

    /// <summary>
    /// The server gave no answer for this user's session: the list stays empty.
    /// </summary>
    protected virtual Task OnRelogin() => Task.CompletedTask;

    /// <summary>
    /// Stores the value and raises PropertyChanged with the given arguments when it changed.
    /// </summary>
    protected void SetProperty<T>(ref T field, T value, PropertyChangedEventArgs args)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return;
        field = value;
        OnPropertyChanged(args);
    }

    /// <summary>
    /// Part of ISupportIncrementalLoading: loads the next items and reports how many were added.
    /// </summary>
    public IAsyncOperation<LoadMoreItemsResult> LoadMoreItemsAsync(uint count)
        => AsyncInfo.Run(async _ =>
        {
            var before = Count;
            await LoadMoreAsync();
            return new LoadMoreItemsResult { Count = (uint)Math.Max(0, Count - before) };
        });

    /// <summary>
    /// Adds the next page of items; sets HasMoreItems false after the last one.
    /// </summary>
    protected abstract Task LoadMoreAsync();

    /// <summary>
    /// Adds one item at a time, so each item raises its own collection-changed event.
    /// </summary>
    protected virtual void AddItems(IEnumerable<TModel> items)
    {
        foreach (TModel item in items)
            Add(item);
    }

    #endregion
}

/// <summary>
/// A collection filled page by page from a server search of TItem; Result holds the last page's paging.
/// </summary>
public abstract class BaseCollection<TModel, TItem> : BaseCollection<TModel>
{
    SearchResultModel<TItem[]> _result = new();
    public SearchResultModel<TItem[]> Result
    {
        get => _result;
        protected set
        {
            _result = value;
            HasMoreItems = value.PageNumber < value.PageCount;
        }
    }

    protected override Task LoadMoreAsync() => LoadMoreItemsCommand.ExecuteAsync(null);

    /// <summary>
    /// The server's page, or null when the call failed; the failure shows as ErrorMessage.
    /// </summary>
    protected async Task<SearchResultModel<TItem[]>> TrySearch(Task<SearchResultModel<TItem[]>> search)
    {
        (HasError, ErrorMessage) = (false, null);
        try
        {
            return await search;
        }
        catch (Exception ex)
        {
            (HasError, ErrorMessage) = (true, ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Pages from a server search by page number: refresh loads the first page again, load-more
    /// the next one. Each item is wrapped; a failure shows as ErrorMessage.
    /// </summary>
    protected void PageFrom(Func<int, Task<SearchResultModel<TItem[]>>> search, Func<TItem, TModel> wrap)
    {
        RefreshCommand = new AsyncRelayCommand(() => FetchAsync(1));
        LoadMoreItemsCommand = new AsyncRelayCommand(() => HasMoreItems ? FetchAsync(Result.PageNumber + 1) : Task.CompletedTask);

        async Task FetchAsync(int page)
        {
            IsBusy = true;
            ErrorMessage = null;
            HasError = false;
            try
            {
                var result = await search(page);
                if (page == 1) Items.Clear();
                foreach (var item in result.Results ?? []) Items.Add(wrap(item));
                Result = result;
            }
            catch (Exception ex)
            {
                (HasError, ErrorMessage) = (true, ex.Message);
            }
            HasNoItem = Items.Count == 0;
            OnCollectionChanged();
            IsBusy = false;
        }
    }

    /// <summary>
    /// A whole list the server gives at once, as its only page.
    /// </summary>
    protected static SearchResultModel<TItem[]> OnePage(IEnumerable<TItem> items)
    {
        var all = items?.ToArray();
        return all is null ? null : new() { PageNumber = 1, PageSize = all.Length, TotalResultsCount = all.Length, Results = all };
    }
}
