using Microsoft.Extensions.Logging;

namespace NorneVex.Areas.Logs;

/// <summary>
/// Loggers for classes the host does not create (singletons with a static Instance).
/// </summary>
public static class StaticLoggerProvider
{
    public static ILogger<T> CreateLogger<T>() => App.GetService<ILoggerFactory>().CreateLogger<T>();
}
