using System.Collections.ObjectModel;
using System.ComponentModel;
using NorneVex.Contracts.Services;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Data;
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
        set { }
    }

    private static readonly PropertyChangedEventArgs IsEmptyProperty = new PropertyChangedEventArgs(nameof(IsEmpty));
    public bool IsEmpty
    {
        set { }
    }

    private static readonly PropertyChangedEventArgs IsBusyProperty = new PropertyChangedEventArgs(nameof(IsBusy));

    public bool IsBusy
    {
        set { }
    }

    private static readonly PropertyChangedEventArgs HasErrorProperpty = new PropertyChangedEventArgs(nameof(HasError));

    public bool HasError
    {
        set { }
    }

    bool hasMoreItems;
    /// <summary>
    /// Part of ISupportIncrementalLoading; the view keeps asking for items while this is true.
    /// </summary>
    public bool HasMoreItems
    {
        get => hasMoreItems;
        // The setter is protected so only the collection decides when loading stops.
        protected set => SetProperty(ref hasMoreItems, value, nameof(HasMoreItems));
    }

    int _totalCount;
    public int TotalCount
    {
        set { }
    }

    #endregion

    #region Methods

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
