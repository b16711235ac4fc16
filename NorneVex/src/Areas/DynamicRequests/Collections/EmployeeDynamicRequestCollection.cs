using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;
using NorneVex.Models;
using NorneVex.Services;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// Lists the employees a dynamic request can name, page by page from the server; an error stops
/// the loading and shows its message.
/// </summary>
public class EmployeeDynamicRequestCollection : LookupCollection<EmployeeWrapper, EmployeeModel>
{
    public EmployeeDynamicRequestCollection(IDynamicRequestService service) : base(service.SearchEmployees, m => new EmployeeWrapper(m))
    {
        _ = SearchAsync(string.Empty);
    }
}
