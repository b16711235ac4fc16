/*
 * Carries whether tracking is on, the interval in minutes, and an optional automatic punch event
 * with its location name.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class HeartbeatResultModel : BaseModel
    {
        public bool TrackingEnabled { get; set; }

        public int IntervalMinutes { get; set; }

        public PunchEvent? AutoPunchEvent { get; set; } = null;

        public string AutoPunchLocationName { get; set; }
    }
}
