using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers.Commands;
using NorneVex.Wrappers;
using System.Diagnostics.CodeAnalysis;

namespace NorneVex.Models;

/// <summary>
/// The employees who may stand in during a leave, the first page of the server's search by name.
/// </summary>
public class EmployeesForLeaveReplacementCollection : BaseCollection<EmployeeWrapper, EmployeeModel>
{
    public EmployeesForLeaveReplacementCollection(IEmployeeService service)
    {
        RefreshCommand = new AsyncRelayCommand(async () =>
        {
            Result = await service.SearchForLeaveReplacement(new SearchModel(SearchString));
            Clear();
            foreach (var employee in Result.Results ?? [])
                Add(new EmployeeWrapper(employee));
        });
    }
}
