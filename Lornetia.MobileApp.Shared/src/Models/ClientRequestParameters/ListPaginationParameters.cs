namespace Lornetia.MobileApp.Shared.Models.ClientRequestParameters
{
  /// <summary>
  /// The paging of a list request as the app's lists build it: a page index counted from 0, the
  /// search text, and the order they ask for. The server's search takes a SearchModel (page number
  /// counted from 1, size, keyword) and orders its lists itself, so the conversion hands on the
  /// page, size and text.
  /// </summary>
  public class ListPaginationParameters
  {
    public int PageIndex { get; set; }
    public int PageSize { get; set; }
    public string SearchString { get; set; }
    public EnumSortOrder SortOrder { get; set; }
    public string OrderBy { get; set; }
    public bool WithRelationships { get; set; }

    public static implicit operator SearchModel(ListPaginationParameters parameters)
      => new() { PageNumber = parameters.PageIndex + 1, PageSize = parameters.PageSize, Keyword = parameters.SearchString };
  }

  public enum EnumSortOrder { Ascending, Descending }

  public class AirportListPaginationParameters : ListPaginationParameters { }
  public class BenefitListPaginationParameters : ListPaginationParameters { }
  public class CountryListPaginationParameters : ListPaginationParameters { }
  public class EmployeeListPaginationParameters : ListPaginationParameters { }
  public class ExcuseTypeListPaginationParameters : ListPaginationParameters { }
  public class ExitEntryVisaDurationListPaginationParameters : ListPaginationParameters { }
  public class ExitEntryVisaTypeListPaginationParameters : ListPaginationParameters { }
  public class GrievanceDestinationListPaginationParameters : ListPaginationParameters { }
  public class LeaveListPaginationParameters : ListPaginationParameters { }
  public class MemoListPaginationParameters : ListPaginationParameters { }
  public class PayslipListPaginationParameters : ListPaginationParameters { }
  public class RequestListPaginationParameters : ListPaginationParameters { }
  public class ViolationListPaginationParameters : ListPaginationParameters { }
  public class WorkshiftTypeListPaginationParameters : ListPaginationParameters { }

  /// <summary>
  /// The fields each list asks to be ordered by.
  /// </summary>
  public enum AirportParametersOrderBy { Created }
  public enum BenefitParametersOrderBy { Created }
  public enum CountryParametersOrderBy { Modified }
  public enum EmployeeParametersOrderBy { Updated }
  public enum ExcuseTypeParametersOrderBy { Created }
  public enum ExitEntryVisaDurationParametersOrderBy { Id }
  public enum ExitEntryVisaTypeParametersOrderBy { Id }
  public enum GrievanceDestinationParametersOrderBy { Created }
  public enum LeaveParametersOrderBy { CreatedAt }
  public enum MemoParametersOrderBy { CreatedAt }
  public enum PayslipParametersOrderBy { PayMonth }
  public enum RequestParametersOrderBy { CreatedAt }
  public enum ViolationParametersOrderBy { CreatedAt }
  public enum WorkshiftTypeParametersOrderBy { CreatedAt }
}
