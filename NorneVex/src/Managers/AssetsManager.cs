/*
 * Reads files packaged under the app's Assets folder through ms-appx URIs and returns them as
 * bytes, an open stream or text. Only the byte reader catches and logs failures; the other two let
 * exceptions reach the caller.
 */
using Microsoft.Extensions.Caching.Memory;
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Lornetia.MobileApp.Core.Utilities;
using NorneVex.Areas.Logs;
using Windows.Storage;
using Windows.Storage.Streams;

namespace NorneVex.Managers
{
    public class AssetsManager
    {
        private const string BASE_PATH = "ms-appx:///Assets";

        private static readonly AssetsManager _instance = new();
        public static AssetsManager Instance => _instance;

        public async Task<byte[]> ReadFileAsync(string fileName)
        {
            try
            {
                var file = await StorageFile.GetFileFromApplicationUriAsync(new Uri($"{BASE_PATH}/{fileName}"));
                using var stream = await file.OpenStreamForReadAsync();

                using var content = new MemoryStream();
                // A synchronous copy inside the async method, and the whole file is held in
                // memory.
                stream.CopyTo(content);
                return content.ToArray();

            }
            catch (Exception ex)
            {
                // On failure the result is whatever LogExceptionAsync returns for byte[].
                return await LogService.Instance.LogExceptionAsync<byte[]>(ex, StaticLoggerProvider.CreateLogger<AssetsManager>());
            }
        }
        public async Task<Stream> ReadFileStreamAsync(string fileName)
        {
            var file = await StorageFile.GetFileFromApplicationUriAsync(new Uri($"{BASE_PATH}/{fileName}"));
            // The stream is not disposed here, so the caller owns it and must dispose it.
            var stream = await file.OpenStreamForReadAsync();

            return stream;
        }

        public async Task<string> ReadFileTextAsync(string fileName)
        {
            var file = await StorageFile.GetFileFromApplicationUriAsync(new Uri($"{BASE_PATH}/{fileName}"));
            return await FileIO.ReadTextAsync(file);
        }
    }
}
