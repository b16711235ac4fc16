/*
 * A memo record with localized title and body, read and force-read flags, a notification type, an
 * optional attachment URL and string Items.
 */
using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    public class MemoModel
    {
        public string Id { set; get; }
        public string EmployeeId { set; get; }
        public LocaleString Title { set; get; }
        public LocaleString Body { set; get; }
        public bool IsForceRead { set; get; }
        public NotificationModelType NotificationType { set; get; }
        public bool IsRead { set; get; }
        /// <summary>
        /// This is non-nullable, so a memo built without a date holds DateTime.MinValue.
        /// </summary>
        public DateTime Date { set; get; }
        public string AttachmentUrl { set; get; }
        public Dictionary<string, string> Items { set; get; }
    }
}
