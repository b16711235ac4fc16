/*
 * Tracking settings: whether tracking is on, and its interval in minutes.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class TrackingConfigModel : BaseModel
    {
        public bool TrackingEnabled { get; set; }
        public int IntervalMinutes { get; set; }
    }
}
