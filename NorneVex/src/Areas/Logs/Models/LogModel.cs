/*
 * Data holder for one log entry: local time, category, text, level and the exception as text.
 */
using System;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;

namespace NorneVex.Areas.Logs.Models;

/// <summary>
/// One line of the in-app log.
/// </summary>
public class LogModel
{
    DateTime _date;
    string? _category;
    string? _log;
    LogLevel _logLevel;
    string? _exception;

    public DateTime Date { get => _date; set => _date = value; }
    public string? Category { get => _category; set => _category = value; }
    public string? Log { get => _log; set => _log = value; }
    public LogLevel LogLevel { get => _logLevel; set => _logLevel = value; }
    public string? Exception { get => _exception; set => _exception = value; }

    /// <summary>
    /// Leaves every field at its default: null strings, DateTime.MinValue and LogLevel.Trace.
    /// </summary>
    public LogModel()
    {
        
    }

    public LogModel(string category, string log, LogLevel level, Exception? ex = null)
    {
        _date = DateTime.Now;
        _category = category;
        _log = log;
        _logLevel = level;
        // The exception is kept as its ToString text, which holds the type, message and stack
        // trace; without an exception it stays null.
        _exception = ex?.ToString();
    }
}
