/*
 * Describes a leave type, with flags for what a request of this type allows or needs: advance
 * salary, attachment, replacement, travel ticket, and whether the balance is hidden.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class LeaveTypeModel
    {
        public string Id { set; get; }
        public LocaleString Name { set; get; }
        public bool IsAllowAdvanceSalary { set; get; }
        public bool IsRequireAttachment { set; get; }
        public bool IsRequireReplacement { set; get; }
        public int HolidayLeaveDaysCount { set; get; }
        public bool HideBalance { set; get; }
        public bool CanApplyForTravelTicket { set; get; }
    }
}
