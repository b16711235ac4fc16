namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// An uploaded file, holding its raw bytes together with its metadata.
    /// </summary>
    public class MediaModel : BaseModel
    {
        public byte[] FileBytes { set; private get; }

        public string FullFileName { set; private get; }

        public string ContentType { set; private get; }

        public string Extension { set; private get; }
    }
}
