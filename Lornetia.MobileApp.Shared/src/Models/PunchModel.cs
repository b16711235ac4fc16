namespace Lornetia.MobileApp.Shared.Models
{
    public class PunchModel : BaseModel
    {
        public PunchEvent Event { set; get; }
        public string DeviceName { set; get; }
        /// <summary>
        /// Latitude and longitude default to 0 when never set.
        /// </summary>
        public double Latitude { set; get; }
        public double Longitude { set; get; }
        public string DeviceId { set; get; }
    }
}
