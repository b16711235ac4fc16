using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;
using NorneVex.Services;

namespace NorneVex.Models;

/// <summary>
/// The signed-in employee's (or one employee's, or a manager's team's) work shifts day by day in one
/// month, page by page; an error shows as
/// ErrorMessage and an empty result as HasNoItem.
/// </summary>
public class EmployeeWorkshiftCollection : BaseCollection<WorkshiftWrapper, EmployeeShiftModel>
{
    public EmployeeWorkshiftCollection(IAttendanceService service, DateTime month, string employeeId = null, string managerId = null)
    {
        var first = new DateTime(month.Year, month.Month, 1);
        PageFrom(page => service.SearchEmployeeWorkshifts(new(first, first.AddMonths(1).AddDays(-1)) { PageNumber = page, EmployeeId = employeeId, ManagerId = managerId }),
            model => new WorkshiftWrapper(model));
    }    
}
