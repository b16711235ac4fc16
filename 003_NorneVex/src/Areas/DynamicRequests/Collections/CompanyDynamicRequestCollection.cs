using NorneVex.Models;
using NorneVex.Wrappers;
using NorneVex.Services;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// Lists the dynamic request departments from the cache and loads them all at once.
/// </summary>
public class CompanyDynamicRequestCollection : BaseCollection<DepartmentWrapper>
{
    public CompanyDynamicRequestCollection()   
    {
        _ = AppCachingService.GetDynamicRequestDepartment()
            .ContinueWith(async s =>
            {
                // Awaits the finished fetch task on the main thread so the items are added there.
                var source = await MainThread.InvokeOnMainThreadAsync(s.Result);

                AddItems(source!);

                // The whole list arrives in one call, so paging stops.
                HasMoreItems = false;
            });
    }
}
