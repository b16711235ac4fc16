using System;
using Newtonsoft.Json;

namespace Lornetia.MobileApp.Shared
{
  /// <summary>
  /// One page of results plus the total count used for paging.
  /// </summary>
  public class SearchResultModel<T>
  {
    int pageSize;
    int pageNumber;
    int totalResultsCount;
    T results;
    public int PageSize
    {
      get => pageSize; set => pageSize = value;
    }
    public int PageNumber
    {
      get => pageNumber; set => pageNumber = value;
    }
    public int TotalResultsCount
    {
      get => totalResultsCount; set => totalResultsCount = value;
    }
    /// <summary>
    /// Rounds up, so 45 results at page size 10 give 5 pages; page size 0 gives 0 rather than
    /// dividing by zero.
    /// </summary>
    public int PageCount
    {
      get => this.PageSize == 0 ? 0 : (int)Math.Ceiling(this.TotalResultsCount / (decimal)this.PageSize);
    }
    public T Results
    {
      get => results; set => results = value;
    }

    // The paging under the names the app's lists use: the page index counts from 0, and
    // TotalPages is PageCount until a list sets it while it waits for the next page.
    int? totalPages;
    [JsonIgnore]
    public int PageIndex
    {
      get => PageNumber - 1; set => PageNumber = value + 1;
    }
    [JsonIgnore]
    public int? TotalPages
    {
      get => totalPages ?? PageCount; set => totalPages = value;
    }
    [JsonIgnore]
    public int TotalRecords
    {
      get => TotalResultsCount; set => TotalResultsCount = value;
    }
    [JsonIgnore]
    public T Data => Results;
  }
}
