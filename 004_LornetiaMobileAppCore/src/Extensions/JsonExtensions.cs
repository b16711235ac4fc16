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
    }
}
