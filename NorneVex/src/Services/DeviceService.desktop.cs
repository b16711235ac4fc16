using Lornetia.MobileApp.Shared;
using NorneVex.Interfaces;

namespace NorneVex.Services;

/// <summary>
/// Desktop device details (DeviceService.cs is the iOS one, on UIDevice): the machine's name and
/// operating system.
/// </summary>
public class DeviceService : IDeviceService
{
    public string GetDeviceId() => Environment.MachineName;

    public DeviceInformation GetDeviceInfo() => new()
    {
        Id = GetDeviceId(),
        Name = Environment.MachineName,
        Platform = Environment.OSVersion.Platform.ToString(),
        OSVersion = Environment.OSVersion.VersionString,
        Model = "Desktop",
    };
}
