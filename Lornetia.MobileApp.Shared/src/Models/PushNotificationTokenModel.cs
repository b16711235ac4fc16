/*
 * Pairs a device id with its push notification token.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class PushNotificationTokenModel : BaseModel
    {
        public string DeviceId { set; get; }
        public string Token { set; get; }

        /// <summary>
        /// Leaves both properties null, while the two-argument constructor sets them in one step.
        /// </summary>
        public PushNotificationTokenModel()
        {
        }

        public PushNotificationTokenModel(string deviceId, string token)
        {
            DeviceId = deviceId;
            Token = token;
        }
    }
}
