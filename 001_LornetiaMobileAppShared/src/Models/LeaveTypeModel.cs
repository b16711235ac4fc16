namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// Describes a leave type. Its flags tell the request form which extra inputs to ask for.
    /// </summary>
    public class LeaveTypeModel
    {
        public string Id { set; private get; }
        /// <summary>
        /// LocaleString carries the name in more than one language.
        /// </summary>
        public LocaleString Name { set; private get; }
        public bool IsAllowAdvanceSalary { set; private get; }
        public bool IsRequireAttachment { set; private get; }
        public bool IsRequireReplacement { set; private get; }
        public int HolidayLeaveDaysCount { set; private get; }
        public bool HideBalance { set; private get; }
        public bool CanApplyForTravelTicket { set; private get; }
    }
}
