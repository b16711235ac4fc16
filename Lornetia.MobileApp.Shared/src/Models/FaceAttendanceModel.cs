/*
 * Pairs a captured face image with the punch event it records.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class FaceAttendanceModel : BaseModel
    {
        public MediaModel Image { get; set; }
        public PunchEvent Event { get; set; }
    }
}
