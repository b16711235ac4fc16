using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;
using NorneVex.Models;
using NorneVex.Services;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// Lists the companies a dynamic request can name, page by page from the server.
/// </summary>
public class CompanyDynamicRequestCollection : LookupCollection<DepartmentWrapper, DepartmentModel>
{
    public CompanyDynamicRequestCollection(IDynamicRequestService service) : base(service.SearchCompanies, m => new DepartmentWrapper(m))
    {
        _ = SearchAsync(string.Empty);
    }
}
