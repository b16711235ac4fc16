/*
 * Describes one employee's shift on a date: shift name, status, a From–To period, holiday and
 * leave names, and flags for the kind of day. It is a plain object with auto-properties and no
 * validation. Nothing here keeps the flags consistent with each other, so several may be true at
 * once.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public class EmployeeShiftModel
    {
        #region Public Properties

        public EmployeeModel Employee { get; set; }
        public DateTime Date { get; set; }
        public LocaleString Name { get; set; }
        public EmployeeWorkshiftStatusModel Status { get; set; }
        public LocaleString LeaveName { get; set; }
        public LocaleString HolidayName { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public bool IsHoliday { get; set; }
        public bool IsLeaveDay { get; set; }
        public bool IsOffDay { get; set; }
        public bool IsWorkshiftDayOff { get; set; }
        public bool IsRemoteWork { get; set; }
        public bool IsExemptionDay { get; set; }
        public bool IsWorkDay { get; set; }
        public bool IsFlexibleHours { get; set; }
        public LocaleString StatusText { get; set; }

        #endregion
    }
}
