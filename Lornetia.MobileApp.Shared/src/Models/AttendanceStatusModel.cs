/*
 * Legacy attendance status codes; Unknown = 0 is what an unset value reads as.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Use EmployeeAttendanceStatusModel
    /// </summary>
    [Obsolete("Use EmployeeAttendanceStatusModel")]
    public enum AttendanceStatusModel
    {
        Unknown = 0,

        Attended = 1,
        LateCheckIn = 2,
        EarlyCheckOut = 3,

        /// <summary>
        /// These two use 41 and 42 instead of 4, so no member has the value 4.
        /// </summary>
        MissingCheckIn = 41,
        MissingCheckOut = 42,

        LessThanShiftHours = 5,
        Leave = 6,
        PublicHoliday = 7,
        Offday = 8,

        /// <summary>
        /// NoCheckIn, after shift ends
        /// </summary>
        Absent = 9,
        NoShiftAssigned = 10,


        MoreThanShiftHours = 11,
        LessThanShiftHoursDuringShiftHours = 12,
        CheckedIn = 13,

        Exempted = 14
    }
}
