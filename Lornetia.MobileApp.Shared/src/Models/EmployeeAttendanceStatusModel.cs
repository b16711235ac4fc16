/*
 * Attendance outcome codes; the hundreds digit groups them, e.g. Absent 200 and InComplete 210.
 */
namespace Lornetia.MobileApp.Shared.Models;

public enum EmployeeAttendanceStatusModel
{
    Attended = 100,
    NotRequired = 101,
    Absent = 200,

    InComplete = 210,

    ShiftNotStarted = 500,
    AttendanceRecorded = 510,
    AttendanceNotRecorded = 520,
    NoShiftAssigned = 900,
    Terminated = 920
}
