using System;
using System.ComponentModel.DataAnnotations;

namespace Lornetia.MobileApp.Shared.Models
{
    public class EmployeeModel: BaseModel
    {
        public string Id { get; set; }
        public LocaleString FirstName { get; set; }
        public LocaleString Name { get; set; }
        public LocaleString JobTitle { get; set; }
        /// <summary>
        /// DateTime, not nullable, so an unset join date reads as DateTime.MinValue.
        /// </summary>
        public DateTime JoinedDate { get; set; }
        public string Slogan { get; set; }
        public string EmployeeNumber { get; set; }
        /// <summary>
        /// AvatarUrl and Attachment are independent; either may be set without the other.
        /// </summary>
        public string AvatarUrl { get; set; }
        public MediaModel Attachment { get; set; }

        /// <summary>
        /// The name the employee signs in with.
        /// </summary>
        public string AdUsername { get; set; }

        /// <summary>
        /// The employee's id under the name the assign forms give it (Id).
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string PersonID => Id;
    }
}
