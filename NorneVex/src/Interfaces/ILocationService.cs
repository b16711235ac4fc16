/*
 * Asks for location access and reads the device's position, possibly none.
 */
namespace NorneVex.Interfaces;

public interface ILocationService
{
    Task EnsureLocationAccess();
    Task<DeviceLocation?> GetLocation();
}
