/*
 * Filter models for searches, each a SearchModel subclass that adds its own criteria: an optional
 * From/To date range, employee or manager ids, or an attendance status. Unset criteria stay null.
 * The date constructors set both bounds together, while the parameterless ones leave every
 * criterion null to be filled property by property.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Obsolete without the error flag, so code that still uses this type compiles with a warning
    /// naming the replacement.
    /// </summary>
    [Obsolete("Use EmployeeWorkshiftSearchModel instead")]
    public class DailyWorkShiftSearchModel : SearchModel
    {
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }

        public DailyWorkShiftSearchModel() { }
        public DailyWorkShiftSearchModel(DateTime from, DateTime to)
        {
            this.From = from;
            this.To = to;
        }
    }

    public class EmployeeAttendanceSearchModel : SearchModel
    {
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }

        public string EmployeeId { get; set; }
        public string ManagerId { get; set; }

        public EmployeeAttendanceSearchModel() { }
        public EmployeeAttendanceSearchModel(DateTime from, DateTime to)
        {
            this.From = from;
            this.To = to;
        }
        /// <summary>
        /// Chains to the date constructor, so From and To are set before EmployeeId; ManagerId
        /// stays null.
        /// </summary>
        public EmployeeAttendanceSearchModel(DateTime from, DateTime to, string employeeId)
            : this(from, to)
        {
            this.EmployeeId = employeeId;
        }
    }

    /// <summary>
    /// Same warning-only obsolescence as DailyWorkShiftSearchModel, here pointing to
    /// EmployeeAttendanceSearchModel.
    /// </summary>
    [Obsolete("Use EmployeeAttendanceSearchModel instead")]
    public class EmployeeDayAttendanceSearchModel : SearchModel
    {
        public AttendanceStatusModel? AttendanceStatus { get; set; }

        public DateTime? From { get; set; }
        public DateTime? To { get; set; }

        public EmployeeDayAttendanceSearchModel() { }
        public EmployeeDayAttendanceSearchModel(DateTime from, DateTime to)
        {
            this.From = from;
            this.To = to;
        }
    }

    public class EmployeeWorkshiftSearchModel : SearchModel
    {
        public string EmployeeId { get; set; }
        public string ManagerId { get; set; }

        public DateTime? From { get; set; }
        public DateTime? To { get; set; }

        public EmployeeWorkshiftSearchModel() { }
        public EmployeeWorkshiftSearchModel(DateTime from, DateTime to)
        {
            this.From = from;
            this.To = to;
        }
    }

    public class FingerprintsSearchModel : SearchModel
    {
        public string EmployeeId { get; set; }
    }
}
