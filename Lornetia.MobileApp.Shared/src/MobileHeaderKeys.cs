/*
 * Constant key names for device and user details; values are short texts that differ from the
 * constant names, e.g. DEVICE_MANFACTUR is "DevMan".
 */
namespace Lornetia.MobileApp.Shared
{
  public class MobileHeaderKeys
  {
    public const string DEVICE_ID = "DeviceId";
    public const string APP_VERSION = "AppVersion";
    public const string OSVersion = "OSVersion";
    public const string USER_LANG = "UserLang";
    public const string PLATFORM = "Platform";
    public const string DEVICE_NAME = "DevName";
    public const string DEVICE_MODEL = "DevModel";
    public const string DEVICE_MANFACTUR = "DevMan";
  }
}
