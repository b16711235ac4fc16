/*
 * Wraps one punch record; its employee, icon glyph and icon name are set from outside through
 * SetProperty.
 */
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Wrappers;

public class PunchRecordWrapper(AttendanceRecordModel model) : WrapperBase<AttendanceRecordModel>(model)
{
    public EmployeeWrapper Employee { set => SetProperty(value); }
    public string IconGlyph { set => SetProperty(value); }
    public string IconName { set => SetProperty(value); }
}
