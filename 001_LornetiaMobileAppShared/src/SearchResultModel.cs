using System;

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
  }
}
