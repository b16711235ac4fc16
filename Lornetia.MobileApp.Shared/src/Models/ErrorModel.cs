/*
 * Holds an error reply: its instance, type, title, a numeric code, and a map from each field name
 * to its messages.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class ErrorModel
    {
        public string Instance { get; set; }

        public string Type { get; set; }

        public string Title { get; set; }

        public int ErrorCode { get; set; }

        public System.Collections.Generic.IDictionary<string, string[]> Errors { get; set; }
    }
}
