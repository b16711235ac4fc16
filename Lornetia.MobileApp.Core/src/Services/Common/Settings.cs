using Lornetia.MobileApp.Shared;

namespace Lornetia.MobileApp.Core.Services.Common
{
    /// <summary>
    /// Device identity the app fills in, and the last login AuthService keeps, for this run only.
    /// </summary>
    public static class Settings
    {
        public static string DeviceId { get; set; }
        public static string DeviceToken { get; set; }
        public static string MobileIdentifier { get; set; }
        public static TokenModel Token { get; set; }
        public static string LastestLoginUser { get; set; }
        public static string Password { get; set; }

        public static void SaveToken(string email, TokenModel token)
        {
            LastestLoginUser = email;
            Token = token;
        }
    }
}
