/*
 * Reads an HTTP body as a whole string and turns it into T with Json.NET, with
 * ConfigureAwait(false) so it does not resume on the caller's context.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Extensions
{
    public static class HttpContentExtension
    {
        public static async Task<T> ReadAsAsync<T>(this HttpContent content)
        {
            var rawContent = await content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
            return JsonConvert.DeserializeObject<T>(rawContent);
        }
    }
}
