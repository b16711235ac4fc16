/*
 * Wraps one day's attendance record for display; its employee, status badges and date are
 * write-only, each handed to SetProperty.
 */
using Lornetia.MobileApp.Shared.Models;
using SkiaSharp;
using System.Collections.ObjectModel;

namespace NorneVex.Wrappers;

public class AttendanceWrapper(EmployeeAttendanceModel model) : WrapperBase<EmployeeAttendanceModel>(model)
{
    public EmployeeWrapper Employee { set => SetProperty(value); }

    public ObservableCollection<AttendanceStatusBadge> StatusBadges { set => SetProperty(value); }

    public DateWrapper DateWrapper { set => SetProperty(value); }
}
