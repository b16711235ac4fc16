using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace NorneVex;

/// <summary>
/// The this.Log() the view models write to: a logger named after the caller's type, from the app's host
/// (none when no app runs, as in tests).
/// </summary>
public static class LogExtensions
{
    public static ILogger Log(this object source) =>
        ((Application.Current is App ? App.IocHost.GetService<ILoggerFactory>() : null) ?? NullLoggerFactory.Instance).CreateLogger(source.GetType());

    public static void Error(this ILogger logger, Exception exception, string message) => logger.LogError(exception, "{Message}", message);
}
