using System;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;

namespace NorneVex.Areas.Logs.Models;

/// <summary>
/// Values are write-only from outside; only the constructors and setters fill them.
/// </summary>
public class LogModel
{
    DateTime _date;
    string? _category;
    string? _log;
    LogLevel _logLevel;
    string? _exception;

    public DateTime Date { set => _date = value; }
    public string? Category { set => _category = value; }
    public string? Log { set => _log = value; }
    public LogLevel LogLevel { set => _logLevel = value; }
    public string? Exception { set => _exception = value; }

    public LogModel()
    {
        
    }

    public LogModel(string category, string log, LogLevel level, Exception? ex = null)
    {
        _date = DateTime.Now;
        _category = category;
        _log = log;
        _logLevel = level;
        // The exception is kept as text, so its stack trace survives without holding the object.
        _exception = ex?.ToString();
    }
}
