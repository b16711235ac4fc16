/*
 * Holds one employee's attendance result for a single date as a plain data carrier: the date,
 * employee and assigned shift, a set of yes/no flags, several durations, nullable first and last
 * punch times, and a list of display badges. Every property is a plain read/write wrapper over its
 * own private field, with no validation, change notification or computed values, so nothing keeps
 * flags and durations consistent with each other. AttendanceStatusBadgeModel is the element type
 * of the badge list, pairing a two-language label with a colour.
 */
using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Badge for one status; Name carries an Arabic and an English text side by side.
    /// </summary>
    public class AttendanceStatusBadgeModel
    {
        public LocaleString Name { get; set; }
        public StatusColor StatusColor { get; set; }

        /// <summary>
        /// Leaves Name null and StatusColor at its enum default, so both must be set afterwards.
        /// </summary>
        public AttendanceStatusBadgeModel() { }
        /// <summary>
        /// Builds a new LocaleString on each call, e.g. passing "Late" as nameEn gives Name.English
        /// == "Late".
        /// </summary>
        public AttendanceStatusBadgeModel(string nameAr, string nameEn, StatusColor color)
        {
            this.Name = new LocaleString { Arabic = nameAr, English = nameEn };
            this.StatusColor = color;
        }
    }

    /// <summary>
    /// Does not derive from BaseModel, unlike the other models here, so it lacks whatever members
    /// that base supplies.
    /// </summary>
    public class EmployeeAttendanceModel
    {
        /// <summary>
        /// Non-nullable, so an unset Date reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime date;

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// Null until assigned; no constructor fills Status, Employee or StatusText.
        /// </summary>
        private EmployeeAttendanceStatusModel status;

        public EmployeeAttendanceStatusModel Status
        {
            get { return status; }
            set { status = value; }
        }

        private EmployeeModel employee;

        public EmployeeModel Employee
        {
            get { return employee; }
            set { employee = value; }
        }

        /// <summary>
        /// Separate from Status; setting one does not update the other.
        /// </summary>
        private LocaleString statusText;

        public LocaleString StatusText
        {
            get { return statusText; }
            set { statusText = value; }
        }

        /// <summary>
        /// Each flag from here down defaults to false and is set on its own; several can be true at
        /// once, e.g. IsLate and IsEarlyCheckOut, since no setter clears another.
        /// </summary>
        private bool isLate;

        public bool IsLate
        {
            get { return isLate; }
            set { isLate = value; }
        }

        private bool isEarlyCheckOut;

        public bool IsEarlyCheckOut
        {
            get { return isEarlyCheckOut; }
            set { isEarlyCheckOut = value; }
        }

        private bool isOvertime;

        public bool IsOvertime
        {
            get { return isOvertime; }
            set { isOvertime = value; }
        }

        private bool isOffDay;

        public bool IsOffDay
        {
            get { return isOffDay; }
            set { isOffDay = value; }
        }

        private bool isHoliday;

        public bool IsHoliday
        {
            get { return isHoliday; }
            set { isHoliday = value; }
        }

        private bool isLeaveDay;

        public bool IsLeaveDay
        {
            get { return isLeaveDay; }
            set { isLeaveDay = value; }
        }

        private bool isAbsent;

        public bool IsAbsent
        {
            get { return isAbsent; }
            set { isAbsent = value; }
        }

        private bool isRemoteWork;

        public bool IsRemoteWork
        {
            get { return isRemoteWork; }
            set { isRemoteWork = value; }
        }

        private bool isExemptionDay;

        public bool IsExemptionDay
        {
            get { return isExemptionDay; }
            set { isExemptionDay = value; }
        }

        private bool isMissingCheckOut;

        public bool IsMissingCheckOut
        {
            get { return isMissingCheckOut; }
            set { isMissingCheckOut = value; }
        }

        private bool isMissingCheckIn;

        public bool IsMissingCheckIn
        {
            get { return isMissingCheckIn; }
            set { isMissingCheckIn = value; }
        }

        /// <summary>
        /// Stored flag, not derived from RemainingDuration, so true with a zero RemainingDuration
        /// is possible if callers set them that way.
        /// </summary>
        private bool hasRemainingDuration;

        public bool HasRemainingDuration
        {
            get { return hasRemainingDuration; }
            set { hasRemainingDuration = value; }
        }

        private bool hasExcuse;

        public bool HasExcuse
        {
            get { return hasExcuse; }
            set { hasExcuse = value; }
        }

        private bool hasOutOfOffice;

        public bool HasOutOfOffice
        {
            get { return hasOutOfOffice; }
            set { hasOutOfOffice = value; }
        }

        private bool hasBusinessTrip;

        public bool HasBusinessTrip
        {
            get { return hasBusinessTrip; }
            set { hasBusinessTrip = value; }
        }

        private bool hasOvertimeRequest;

        public bool HasOvertimeRequest
        {
            get { return hasOvertimeRequest; }
            set { hasOvertimeRequest = value; }
        }

        private bool isManuallyEdit;

        public bool IsManuallyEdit
        {
            get { return isManuallyEdit; }
            set { isManuallyEdit = value; }
        }

        /// <summary>
        /// Durations default to TimeSpan.Zero, so zero cannot be told apart from never set.
        /// </summary>
        private TimeSpan totalDuration;

        public TimeSpan TotalDuration
        {
            get { return totalDuration; }
            set { totalDuration = value; }
        }

        /// <summary>
        /// Not tied to IsLate; callers must set both to keep them in agreement, and the same holds
        /// for EarlyCheckOutDuration and IsEarlyCheckOut.
        /// </summary>
        private TimeSpan lateDuration;

        public TimeSpan LateDuration
        {
            get { return lateDuration; }
            set { lateDuration = value; }
        }

        private TimeSpan earlyCheckOutDuration;

        public TimeSpan EarlyCheckOutDuration
        {
            get { return earlyCheckOutDuration; }
            set { earlyCheckOutDuration = value; }
        }

        /// <summary>
        /// Nullable, so an absent punch is null rather than a default date; IsMissingCheckIn is
        /// stored separately and not computed from this.
        /// </summary>
        private DateTime? firstCheckIn;

        public DateTime? FirstCheckIn
        {
            get { return firstCheckIn; }
            set { firstCheckIn = value; }
        }

        /// <summary>
        /// Not linked to IsMissingCheckOut; both are set independently.
        /// </summary>
        private DateTime? lastCheckOut;

        public DateTime? LastCheckOut
        {
            get { return lastCheckOut; }
            set { lastCheckOut = value; }
        }

        private TimeSpan overtimeDuration;

        public TimeSpan OvertimeDuration
        {
            get { return overtimeDuration; }
            set { overtimeDuration = value; }
        }

        private TimeSpan remainingDuration;

        public TimeSpan RemainingDuration
        {
            get { return remainingDuration; }
            set { remainingDuration = value; }
        }

        private TimeSpan totalShiftDuration;

        public TimeSpan TotalShiftDuration
        {
            get { return totalShiftDuration; }
            set { totalShiftDuration = value; }
        }

        /// <summary>
        /// Shift for this date, null until assigned.
        /// </summary>
        private EmployeeShiftModel workshift;

        public EmployeeShiftModel Workshift
        {
            get { return workshift; }
            set { workshift = value; }
        }

        /// <summary>
        /// No initializer, so the list is null until assigned; calling Add before setting it, e.g.
        /// StatusBadges = new List&lt;AttendanceStatusBadgeModel&gt;(), throws
        /// NullReferenceException.
        /// </summary>
        private List<AttendanceStatusBadgeModel> statusBadges;

        public List<AttendanceStatusBadgeModel> StatusBadges
        {
            get { return statusBadges; }
            set { statusBadges = value; }
        }
    }
}
