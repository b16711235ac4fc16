/*
 * An airport list for views that load more items on demand; it never fetches anything, and any
 * load request just reports zero items added.
 */
using System.Collections.ObjectModel;
using NorneVex.Wrappers;
using Microsoft.UI.Xaml.Data;
using Windows.Foundation;

namespace NorneVex.Models;

public class LoadMoreCollectionView : ObservableCollection<AirportWrapper>, ISupportIncrementalLoading
{
    public bool HasMoreItems { get; private set; } = true;

    public IAsyncOperation<LoadMoreItemsResult> LoadMoreItemsAsync(uint count)
    {
        // Clearing the flag before returning tells the view there is nothing left, so it stops
        // asking.
        HasMoreItems = false;
        return Task.FromResult(new LoadMoreItemsResult { Count = 0 }).AsAsyncOperation();
    }
}
