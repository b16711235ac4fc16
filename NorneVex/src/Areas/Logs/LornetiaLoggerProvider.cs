/*
 * Hands out one logger per category name, cached in a concurrent dictionary so that repeated or
 * concurrent requests for a category share one instance.
 */
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;

namespace NorneVex.Areas.Logs;

public partial class LornetiaLoggerProvider : ILoggerProvider
{
    private readonly ConcurrentDictionary<string, LornetiaLogger> _loggers = new();

    public ILogger CreateLogger(string categoryName) => _loggers.GetOrAdd(categoryName, name => new LornetiaLogger(name));

    public void Dispose()
    {
        _loggers.Clear();
    }
}
