/*
 * Gets device facts and performs device actions through UIKit and AudioToolbox: a one-line device
 * description, a notification sound with vibration, opening a URL and clearing the app icon badge.
 */
using AudioToolbox;
using Foundation;
using NorneVex.Interfaces;
using UIKit;

namespace NorneVex.Services;

public class DeviceService : IDeviceService
{
    public Task<string?> GetDeviceDescription()
    {
        var model = UIDevice.CurrentDevice.LocalizedModel;
        var systemName = UIDevice.CurrentDevice.SystemName;
        var systemVersion = UIDevice.CurrentDevice.SystemVersion;
        var name = UIDevice.CurrentDevice.Name;
        // Falls back to a fixed text when the vendor identifier is unavailable.
        var identifierForVendor = UIDevice.CurrentDevice.IdentifierForVendor?.AsString() ?? "ios-device";
        
        var description = $"{name}; {model}; {systemName}; {systemVersion} ({identifierForVendor})";
        // Cut to at most 255 characters, so a 300-character description keeps its first 255.
        return Task.FromResult<string?>(description?.Length > 255 ? description[..255] : description);
    }

    public void PlayNotificationSound()
    {
        new SystemSound(1519).PlaySystemSound();
        // The vibration follows the sound.
        SystemSound.Vibrate.PlaySystemSound();
    }

    public void DisposeCache()
    {
    }

    public void OpenExternalUrl(string url)
    {
        UIApplication.SharedApplication.OpenUrl(new NSUrl(url), new UIApplicationOpenUrlOptions(), _ => { });
    }
    
    public void ClearBadge()
    {
        UIApplication.SharedApplication.ApplicationIconBadgeNumber = 0;
    }
}
