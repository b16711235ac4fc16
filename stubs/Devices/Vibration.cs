// Stands in for the device's vibration motor (Vibration.Default of MAUI Essentials; none on a desktop):
// a vibration is written to the trace.
namespace Stubs.Devices;

public class Vibration
{
    public static Vibration Default { get; } = new();

    public void Vibrate(TimeSpan duration) => System.Diagnostics.Trace.WriteLine($"(vibrate {duration.TotalMilliseconds} ms)");
}
