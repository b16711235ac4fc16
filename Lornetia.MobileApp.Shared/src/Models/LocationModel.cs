/*
 * Holds a localized name, longitude, latitude and a CheckInMaxDistance value, with no range checks
 * on any of them.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class LocationModel : BaseModel
    {
        public LocaleString Name { set; get; }
        public double Longitude { set; get; }
        public double Latitude { set; get; }
        public double CheckInMaxDistance { set; get; }
    }
}
