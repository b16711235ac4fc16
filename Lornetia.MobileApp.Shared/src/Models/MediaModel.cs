/*
 * Carries a whole file in memory as bytes, with its name, content type and extension stored as
 * separate strings.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class MediaModel : BaseModel
    {
        public byte[] FileBytes { set; get; }

        public string FullFileName { set; get; }

        public string ContentType { set; get; }

        public string Extension { set; get; }
    }
}
