// Stands in for the device camera (none on this machine): a photo is the image file the setting
// Camera:ImageFile names (a path relative to the app's folder, or absolute).
namespace Stubs.Devices;

public class StandInCamera
{
    public string ImageFile { get; set; } = "face.png";

    /// <summary>The full path of the photo taken.</summary>
    public string TakePhoto()
    {
        var path = Path.GetFullPath(ImageFile, AppContext.BaseDirectory);
        return File.Exists(path) ? path : throw new FileNotFoundException("The camera stand-in's image file is missing", path);
    }
}
