using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// An in-app notification.
    /// </summary>
    public class NotificationModel
    {
        public string Id { set; private get; }
        public DateTime CreatedDate { set; private get; }
        /// <summary>
        /// ItemId and ItemType together identify what the notification refers to.
        /// </summary>
        public string ItemId { set; private get; }
        public NotificationItemTypeModel ItemType { set; private get; }
        public LocaleString Title { set; private get; }
        public LocaleString Description { set; private get; }
        public DateTime? ReadDate { set; private get; }
        public bool IsRead { set; private get; }
        public bool IsDismissed { set; private get; }
        /// <summary>
        /// Get-only, with no setter or constructor assigning it, so it keeps its default value.
        /// </summary>
        public bool CanDismiss { get; }
        public string Url { set; private get; }
        public LocaleString TimeAgoText { set; private get; }
        /// <summary>
        /// Free-form values, typed as object.
        /// </summary>
        public Dictionary<string, object> Data { set; private get; }
    }
}
