using Microsoft.Extensions.Logging;
using NorneVex.Areas.Logs;
using NorneVex.ViewModels;
using Xunit;

namespace NorneVex.Tests;

public class ShellTests
{
    [Fact]
    public void The_log_page_lists_what_was_logged_while_the_settings_toggle_was_on()
    {
        var logger = new LornetiaLoggerProvider().CreateLogger("Home");

        LogsManager.Instance.IsEnabled = true;
        logger.LogWarning("attendance loaded");
        LogsManager.Instance.IsEnabled = false;
        logger.LogWarning("memos loaded");

        var lines = new LogViewModel().Logs.Where(l => l.Category == "Home").ToList();
        Assert.Equal(["attendance loaded"], lines.Select(l => l.Log));
        Assert.Equal(LogLevel.Warning, lines[0].LogLevel);
    }
}
