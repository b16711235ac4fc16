using System.Reflection;
using NorneVex.Interfaces;

namespace NorneVex.Services;

public class AppService : IAppService
{
    /// <summary>
    /// Reads the file version attribute of the executing assembly; null when that attribute is
    /// absent.
    /// </summary>
    public string? Version =>
        Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;

    /// <summary>
    /// Informational version may carry suffixes beyond the file version; null when the attribute is
    /// absent.
    /// </summary>
    public string? Build =>
        Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
}
