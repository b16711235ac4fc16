using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lornetia.MobileApp.Shared.Models
{
    public class RequestModel : BaseModel
    {
        /// <summary>
        /// Id and Number are separate strings; nothing here ties one to the other.
        /// </summary>
        public string Id { get; set; }
        public string Number { get; set; }
        public DateTime CreatedDate { get; set; }

        public LocaleString StatusText { get; set; }
        public RequestModelStatus Status { get; set; }

        public EmployeeModel Employee { get; set; }

        public RequestModelType RequestType { get; set; }
        public LocaleString RequestTypeText { get; set; }

        public Dictionary<string, string> Items { get; set; }
        /// <summary>
        /// Triggers and Comments have private setters and no initializer; Json.NET fills them from
        /// the server's reply, callers cannot assign them.
        /// </summary>
        [JsonProperty]
        public ICollection<RequestTriggerModel> Triggers { get; private set; }
        [JsonProperty]
        public ICollection<RequestCommentModel> Comments { get; private set; }
    }
}
