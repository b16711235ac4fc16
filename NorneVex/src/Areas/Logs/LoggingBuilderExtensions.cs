/*
 * Registers the in-app logger provider with a logging builder.
 */
using Microsoft.Extensions.Logging;

namespace NorneVex.Areas.Logs;

public static class LoggingBuilderExtensions
{
    public static void AddLornetiaLogger(this ILoggingBuilder builder)
    {
        builder.AddProvider(new LornetiaLoggerProvider());
    }
}
