using Lornetia.MobileApp.Shared;
using NorneVex.Models;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// One of the dynamic request lookups (companies, departments, employees), paged by keyword from
/// the server; the item the user picks is SelectedItem.
/// </summary>
public abstract class LookupCollection<TWrapper, TModel>(Func<SearchModel, Task<SearchResultModel<TModel[]>>> search, Func<TModel, TWrapper> wrap)
    : BaseCollection<TWrapper>
{
    private string _keyword = string.Empty;
    private int _page;

    public TWrapper? SelectedItem { get; set; }

    /// <summary>
    /// Starts over with the first page of the items matching the keyword.
    /// </summary>
    public Task SearchAsync(string keyword)
    {
        _keyword = keyword;
        _page = 0;
        Clear();
        return LoadMoreAsync();
    }

    /// <summary>
    /// A failed page leaves the items loaded so far and shows the error.
    /// </summary>
    protected override async Task LoadMoreAsync()
    {
        IsBusy = true;
        try
        {
            var result = await search(new SearchModel { Keyword = _keyword, PageNumber = ++_page });
            AddItems(result.Results?.Select(wrap) ?? []);
            HasMoreItems = _page < result.PageCount;
            IsEmpty = Count == 0;
            HasError = false;
        }
        catch (Exception e)
        {
            (HasError, ErrorMessage, HasMoreItems) = (true, e.Message, false);
        }
        IsBusy = false;
    }
}
