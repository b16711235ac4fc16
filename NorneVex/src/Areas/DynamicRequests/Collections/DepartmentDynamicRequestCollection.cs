using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;
using NorneVex.Models;
using NorneVex.Services;
using System.Collections.Generic;
using Lornetia.MobileApp.Shared;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// Lists the departments a dynamic request can name, page by page from the server.
/// </summary>
public class DepartmentDynamicRequestCollection : LookupCollection<DepartmentWrapper, DepartmentModel>
{
    public DepartmentDynamicRequestCollection(IDynamicRequestService service) : base(service.SearchDepartments, m => new DepartmentWrapper(m))
    {
        _ = SearchAsync(string.Empty);
    }
}
