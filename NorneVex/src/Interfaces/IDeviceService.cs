/*
 * Gives the device's identifier and a description of the device.
 */
using Lornetia.MobileApp.Shared;

namespace NorneVex.Interfaces;

public interface IDeviceService
{
	string GetDeviceId();

	DeviceInformation GetDeviceInfo();
}
