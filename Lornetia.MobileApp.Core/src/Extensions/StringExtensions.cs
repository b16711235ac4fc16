namespace Lornetia.MobileApp.Core.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.IsNullOrEmpty, called on the value.
        /// </summary>
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
