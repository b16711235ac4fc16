namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    ///     Days count model
    /// </summary>
    public class DaysCountModel
    {
        #region Public Properties

        /// <summary>
        ///     Actual working days
        /// </summary>
        public int ActualDaysCount { get; set; }

        /// <summary>
        /// Count of days, separate from ActualDaysCount and OffDaysCount. All of these counts
        /// default to 0.
        /// </summary>
        public int HolidayLeaveDaysCount { get; set; }

        /// <summary>
        ///     Leave type
        /// </summary>
        public LeaveTypeModel LeaveType { get; set; }

        /// <summary>
        /// Plain auto-property; no range is enforced, so negative values are accepted.
        /// </summary>
        public int OffDaysCount { get; set; }

        #endregion
    }
}
