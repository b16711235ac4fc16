/*
 * Logger that formats each enabled entry with local time, level and category, writes it to the
 * console, and passes the text, level and exception to LogsManager as a LogModel for the in-app
 * log.
 */
using System;
using Microsoft.Extensions.Logging;

namespace NorneVex.Areas.Logs;

public partial class LornetiaLogger(string name) : ILogger
{
    private readonly string _name = name;

    /// <summary>
    /// The settings' log toggle turns the in-app log on and off.
    /// </summary>
    public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None && LogsManager.Instance.IsEnabled;

    /// <summary>
    /// Scopes are not supported; callers that wrap the returned null in using get no scope data.
    /// </summary>
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

    public void Log<TState>(
        LogLevel logLevel,
        EventId eventId,
        TState state,
        Exception? exception,
        Func<TState, Exception?, string> formatter)
    {
        // IsEnabled is checked again here because callers may call Log directly without checking
        // it first.
        if (!IsEnabled(logLevel))
            return;

        // The formatter builds the text from the state; the exception is also passed on separately
        // to the model.
        var text = formatter(state, exception);

        var formatted =
            $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] " +
            $"[{logLevel}] " +
            $"{_name}: {text}";

        Console.WriteLine(formatted);

        LogsManager.Instance.On_Log(new(_name, text, logLevel, exception));
    }
}
