using System.Runtime.InteropServices.WindowsRuntime;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;

namespace NorneVex;
public static class StorageFileExtensions
{
    /// <summary>
    /// Reads the whole file into memory. A null file or a null stream gives null. Extension is
    /// the extension without its dot: "photo.JPG" gives "JPG".
    /// </summary>
    public static async Task<MediaModel?> ConvertIntoMediaModelAsync(this Windows.Storage.StorageFile? file)
    {
        if (file is not null)
        {
            var stream = await file.OpenReadAsync();

            if (stream is null)
                return null;

            var buffer = new Windows.Storage.Streams.Buffer((uint)stream.Size);

            var buffer2 = await stream.ReadAsync(buffer, (uint)stream.Size, Windows.Storage.Streams.InputStreamOptions.None);

            return new MediaModel
                {
                    FullFileName = file.Name,
                    Extension = Path.GetExtension(file.Name).TrimStart('.'),
                    ContentType = "application/octet-stream",
                    FileBytes = buffer2.ToArray()
                };

        }
        return null;
    }
}
