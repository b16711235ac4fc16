/*
 * Names three custom HTTP request headers as compile-time constants, so every caller shares one
 * spelling.
 */
namespace Lornetia.MobileApp.Core
{
    /// <summary>
    /// Header names BaseService.SetHeaders sends.
    /// </summary>
    public static class Constants
    {
        public const string X_API_VERSION = "X-Api-Version";
        public const string X_MESSAGE_ID = "X-Message-Id";
        public const string X_DEVICE = "X-Device";
    }
}
