/*
 * Holds one comment on a request with the author's localized name, slogan, avatar URL, optional
 * date, and localized from and to states.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public class RequestCommentModel : BaseModel
    {
        public string Comment { set; get; }
        public LocaleString EmployeeName { set; get; }
        public string Slogan { set; get; }
        public string AvatarUrl { set; get; }
        public DateTime? Date { set; get; }
        public LocaleString FromState { set; get; }
        public LocaleString ToState { set; get; }
    }
}
