/*
 * Turns objects into JSON strings or UTF-8 HTTP bodies and back with Json.NET; PostAsync chains
 * ToJson through ToJsonHttpContent onto HttpClient.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Lornetia.MobileApp.Core.Extensions
{
    /// <summary>
    /// Json.NET with its default settings (PascalCase names).
    /// </summary>
    public static class JsonExtensions
    {
        public static string ToJson(this object value) => JsonConvert.SerializeObject(value);

        /// <summary>
        /// An empty string yields default(T).
        /// </summary>
        public static T ParseJson<T>(this string json) => JsonConvert.DeserializeObject<T>(json);

        /// <summary>
        /// StringContent with this encoding sends Content-Type application/json; charset=utf-8.
        /// </summary>
        public static StringContent ToJsonHttpContent(this object value) => new StringContent(value.ToJson(), Encoding.UTF8, "application/json");

        public static Task<T> ReadAsJsonAsync<T>(this HttpContent content) => content.ReadAsAsync<T>();

        /// <summary>
        /// When models is statically an HttpContent, HttpClient's own PostAsync wins overload
        /// resolution and nothing is serialized.
        /// </summary>
        public static Task<HttpResponseMessage> PostAsync(this HttpClient client, string url, object models) => client.PostAsync(url, models.ToJsonHttpContent());
    }
}
