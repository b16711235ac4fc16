using System.Runtime.CompilerServices;

namespace NorneVex.Interfaces;

public interface IAppService
{
    string Version
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    string Build
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Combines Version and Build into one display string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    string GetFullVersion();
}
