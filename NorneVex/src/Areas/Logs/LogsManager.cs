using NorneVex.Areas.Logs.Models;

namespace NorneVex.Areas.Logs;

/// <summary>
/// The in-app log: what the app's loggers wrote while IsEnabled (the settings' log toggle) is on.
/// </summary>
public class LogsManager
{
    private readonly List<LogModel> _logs = new();

    public static LogsManager Instance { get; } = new();

    public bool IsEnabled { get; set; }

    /// <summary>
    /// A copy of the lines so far, oldest first.
    /// </summary>
    public List<LogModel> Logs
    {
        get { lock (_logs) return _logs.ToList(); }
    }

    public void On_Log(LogModel log)
    {
        lock (_logs) _logs.Add(log);
    }
}
