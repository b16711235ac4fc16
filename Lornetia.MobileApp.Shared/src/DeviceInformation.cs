/*
 * Holds one device's identity and version strings, with a static Current slot that every caller
 * reads and writes as a single process-wide instance.
 */
namespace Lornetia.MobileApp.Shared
{
  public class DeviceInformation
  {
    /// <summary>
    /// Static, so one value is shared across all code; it stays null until something assigns
    /// Current.
    /// </summary>
    static DeviceInformation current;
    string id;
    string model;
    string appVersion;
    string platform;
    string name;
    string manufacturer;
    string oSVersion;

    public static DeviceInformation Current
    {
      get => current; set => current = value;
    }
    public string Id
    {
      get => id; set => id = value;
    }
    public string Model
    {
      get => model; set => model = value;
    }
    public string AppVersion
    {
      get => appVersion; set => appVersion = value;
    }
    public string Platform
    {
      get => platform; set => platform = value;
    }
    public string Name
    {
      get => name; set => name = value;
    }
    public string Manufacturer
    {
      get => manufacturer; set => manufacturer = value;
    }
    public string OSVersion
    {
      get => oSVersion; set => oSVersion = value;
    }
  }
}
