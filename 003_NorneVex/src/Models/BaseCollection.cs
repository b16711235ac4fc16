using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Data;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;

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

    #endregion

    #region Methods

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
