/*
 * Holds the JSON media type string as a compile-time constant.
 */
namespace Lornetia.MobileApp.Core.Enums
{
    public static class RequestContentType
    {
        public const string ApplicationJSON = "application/json";
    }
}
