/*
 * A position sample. Its timestamp and accuracy are nullable, while latitude and longitude default
 * to 0 when unset.
 */
using System;

namespace Lornetia.MobileApp.Shared.Models
{
    public class LocationHeartbeatModel : BaseModel
    {
        public double Latitude { set; get; }
        public double Longitude { set; get; }
        public DateTime? TimestampUtc { set; get; }
        public double? AccuracyMeters { set; get; }
    }
}
