using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Wrappers;
using System;
using System.Windows.Input;
using NorneVex.Services;
using Microsoft.UI;
using SkiaSharp;
using Windows.UI.Popups;

namespace NorneVex.Models;

/// <summary>
/// The signed-in employee's attendance (or one employee's, or a manager's team's) day by day, from
/// the first of this month to today, page by page; each item opens its details.
/// </summary>
public class EmployeeAttendanceCollection : BaseCollection<AttendanceWrapper, EmployeeAttendanceModel>
{
    public EmployeeAttendanceCollection(IAttendanceService service, ICommand goToDetailsCommand, string employeeId = null, string managerId = null)
    {
        NotifyGeneratedDetailsPageCommand = goToDetailsCommand;
        PageFrom(page => service.SearchAttendance(new(DateTime.Today.AddDays(1 - DateTime.Today.Day), DateTime.Today) { PageNumber = page, EmployeeId = employeeId, ManagerId = managerId }),
            model => new AttendanceWrapper(model) { NotifyDetailsPageCommand = goToDetailsCommand });
    }
}
