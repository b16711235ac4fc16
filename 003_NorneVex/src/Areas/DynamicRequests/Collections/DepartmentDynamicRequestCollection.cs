using NorneVex.Models;
using NorneVex.Wrappers;
using NorneVex.Services;
using System.Collections.Generic;
using Lornetia.MobileApp.Shared;

namespace NorneVex.Areas.DynamicRequests.Collections;

/// <summary>
/// Lists only the children of the first cached department.
/// </summary>
public class DepartmentDynamicRequestCollection : BaseCollection<DepartmentWrapper>    
{
    public DepartmentDynamicRequestCollection()
    {
        _ = AppCachingService.GetDynamicRequestDepartment()
            .ContinueWith(async s =>
            {
                // Childrens must be a List<DepartmentModel>; any other type, or no departments,
                // gives null here.
                var source = (await MainThread.InvokeOnMainThreadAsync(s.Result))?.FirstOrDefault()?.Childrens as List<DepartmentModel>;

                AddItems(source!);

                // Everything is loaded in one fetch, so no further pages are requested.
                HasMoreItems = false;
            });
    }
}
