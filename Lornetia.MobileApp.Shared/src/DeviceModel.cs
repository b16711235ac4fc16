/*
 * Plain record of a device's identity, platform, versions and push notification token, tied to a
 * user by UserId; it inherits BaseModel but assigns its fields directly.
 */
using System;

namespace Lornetia.MobileApp.Shared
{
  public class DeviceModel : BaseModel
  {
    string id;
    string device;
    string platform;
    string version;
    /// <summary>
    /// The spelling Manfacturer is part of the public property name, so anything that matches
    /// properties by name sees that spelling.
    /// </summary>
    string manfacturer;
    string name;
    string idiom;
    string deviceType;
    /// <summary>
    /// Null until set; nothing here checks or formats the token.
    /// </summary>
    string pushNotificationToken;
    string appVersion;
    string userId;

    public string Id
    {
      get => id; set => id = value;
    }
    public string Device
    {
      get => device; set => device = value;
    }
    public string Platform
    {
      get => platform; set => platform = value;
    }
    public string Version
    {
      get => version; set => version = value;
    }
    public string Manfacturer
    {
      get => manfacturer; set => manfacturer = value;
    }
    public string Name
    {
      get => name; set => name = value;
    }
    public string Idiom
    {
      get => idiom; set => idiom = value;
    }
    public string DeviceType
    {
      get => deviceType; set => deviceType = value;
    }
    public string PushNotificationToken
    {
      get => pushNotificationToken; set => pushNotificationToken = value;
    }
    public string AppVersion
    {
      get => appVersion; set => appVersion = value;
    }
    public string UserId
    {
      get => userId; set => userId = value;
    }
  }
}
