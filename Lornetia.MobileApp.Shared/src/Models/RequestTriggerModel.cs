/*
 * A trigger entry of the kind RequestModel's Triggers collection holds: settable properties only,
 * with no logic or validation of its own.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class RequestTriggerModel : BaseModel
    {
        public string Id { get; set; }
        public string RequestId { get; set; }
        public int Order { get; set; }

        public string Name { get; set; }
        public RequestModelTriggerType Type { get; set; }

        public RequestModelType RequestType { get; set; }
        public string Note { get; set; }
    }
}
