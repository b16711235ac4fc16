/*
 * Describes one leave: its id, number, type name, start and end dates and total day count, and its
 * status both as a LeaveStatus value and as LocaleString text.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public class LeaveModel : BaseModel
    {
        public string Id { get; set; }

        public string Number { get; set; }

        public LocaleString LeaveType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public int TotalDays { get; set; }

        public LeaveStatus Status { get; set; }

        public LocaleString StatusText { get; set; }
    }
}
