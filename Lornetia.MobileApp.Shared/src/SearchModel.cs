namespace Lornetia.MobileApp.Shared
{
  /// <summary>
  /// Paged search input with an optional keyword.
  /// </summary>
  public class SearchModel
  {
    string keyword;
    int pageSize;
    int pageNumber;

    public virtual string Keyword
    {
      get => keyword; set => keyword = value;
    }
    public int PageSize
    {
      get => pageSize; set => pageSize = value;
    }
    public int PageNumber
    {
      get => pageNumber; set => pageNumber = value;
    }
    /// <summary>
    /// Creates empty search model.
    /// </summary>
    public SearchModel()
    {

    }
    /// <summary>
    /// Creates search model with given Page Number.
    /// </summary>
    /// <param name="pageNumber">If null, default value = 1.</param>
    public SearchModel(int? pageNumber)
    {
      this.pageNumber = pageNumber ?? 1;
    }
    /// <summary>
    /// Creates search model with given keyword.
    /// </summary>
    public SearchModel(string keyword)
    {
      this.keyword = keyword;
    }
  }
}
