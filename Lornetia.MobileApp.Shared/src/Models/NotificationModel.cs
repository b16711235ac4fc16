/*
 * A notification entry that points to an item through ItemId and ItemType. It carries a localized
 * title, description and time-ago text, read and dismiss state, an optional URL and a Data
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace Lornetia.MobileApp.Shared.Models
{
    public class NotificationModel
    {
        public string Id { set; get; }
        public DateTime CreatedDate { set; get; }
        public string ItemId { set; get; }
        public NotificationItemTypeModel ItemType { set; get; }
        public LocaleString Title { set; get; }
        public LocaleString Description { set; get; }
        public DateTime? ReadDate { set; get; }
        public bool IsRead { set; get; }
        public bool IsDismissed { set; get; }
        public bool CanDismiss { set; get; }
        public string Url { set; get; }
        public LocaleString TimeAgoText { set; get; }
        /// <summary>
        /// Values are typed as object, so readers must cast or convert each entry themselves.
        /// </summary>
        public Dictionary<string, object> Data { set; get; }
    }
}
