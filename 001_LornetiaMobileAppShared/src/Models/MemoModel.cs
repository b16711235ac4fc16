using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// A memo shown to an employee.
    /// </summary>
    public class MemoModel
    {
        public string Id { set; private get; }
        public string EmployeeId { set; private get; }
        public LocaleString Title { set; private get; }
        public LocaleString Body { set; private get; }
        /// <summary>
        /// Marks memos the employee is expected to read.
        /// </summary>
        public bool IsForceRead { set; private get; }
        public NotificationModelType NotificationType { set; private get; }
        public bool IsRead { set; private get; }
        public DateTime Date { set; private get; }
        public string AttachmentUrl { set; private get; }
        /// <summary>
        /// Extra key/value pairs. May be null when none are sent.
        /// </summary>
        public Dictionary<string, string> Items { set; private get; }
    }
}
