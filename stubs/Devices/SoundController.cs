// Stands in for the device speaker that plays a named notification sound (no sound files or audio
// output here): playing writes the sound's name to the trace.
namespace Stubs.Devices;

public sealed class SoundController(string sound) : IDisposable
{
    public Task PlayAsync()
    {
        System.Diagnostics.Trace.WriteLine($"(sound {sound})");
        return Task.CompletedTask;
    }

    public void Dispose()
    {
    }
}
