/*
 * Older per-day shift assignment, marked obsolete in favour of EmployeeShiftModel, with shift
 * flags, required hours, start and end times, and the day's status and holiday name.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    [Obsolete("Use EmployeeShiftModel instead")]
    public class EmployeeWorkshiftModel : BaseModel
    {
        public DateTime Date { get; set; }

        public EmployeeModel Employee { get; set; }
        public WorkShiftModel WorkShift { get; set; }

        public bool IsActive { get; set; }
        public bool IsTwoDayShift { get; set; }
        public bool IsFlexibleHours { get; set; }
        public bool IsRemote { get; set; }

        public TimeSpan TotalHoursRequired { get; set; }

        /// <summary>
        /// Full DateTime values rather than times of day, so EndTime can fall on a later date than
        /// StartTime.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        public WorkshiftModelDayStatus Status { get; set; }
        public LocaleString HolidayName { get; set; }
    }
}
