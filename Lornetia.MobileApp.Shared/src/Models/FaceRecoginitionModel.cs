/*
 * Pairs a punch event with the image data sent along with it.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class FaceRecoginitionModel : BaseModel
    {
        public PunchEvent Event { get; set; }

        public MediaModel ImageData { get; set; }
    }
}
