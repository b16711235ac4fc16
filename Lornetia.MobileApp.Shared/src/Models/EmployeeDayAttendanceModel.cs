/*
 * Older per-day attendance shape, marked obsolete in favour of EmployeeAttendanceModel, holding
 * the employee, work shift, raw check-in/check-out logs and hour totals split into worked,
 * additional, missing and entitled amounts. All members are plain auto-properties with no
 * computation between them.
 */
using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Any reference to this type raises an obsolete warning naming EmployeeAttendanceModel.
    /// </summary>
    [Obsolete("Use EmployeeAttendanceModel instead")]
    public class EmployeeDayAttendanceModel : BaseModel
    {
        public string Id { get; set; }

        public LocaleString WorkshiftName { get; set; }

        public EmployeeModel Employee { get; set; }
        public WorkShiftModel WorkShift { get; set; }
        /// <summary>
        /// Null until assigned; each entry is one check-in/check-out pair.
        /// </summary>
        public ICollection<AttendanceLogModel> AttendanceLogs { get; set; }

        public DateTime Date { get; set; }

        public TimeSpan TotalHours { get; set; }
        public TimeSpan TotalHoursDuringWorkShift { get; set; }

        public TimeSpan AdditionalHours { get; set; }
        public TimeSpan MissingHours { get; set; }

        public TimeSpan EntitledMissingHours { get; set; }
        public TimeSpan EntitledAdditionalHours { get; set; }


        public AttendanceStatusModel Status { get; set; }
        public TimeSpan MissingTimeDuringWorkshift { get; set; }
        public LocaleString StatusText { get; set; }
        public DateTime? FirstCheckIn { get; set; }
        public DateTime? LastCheckOut { get; set; }
        public TimeSpan LateHours { get; set; }
        public TimeSpan EarlyCheckOutHours { get; set; }
    }
}
