/*
 * Records unhandled exceptions from the XAML application, the app domain and the task scheduler as
 * text reports in a CrashReports folder under the application's base directory. Initialize hooks
 * the three events once, and each handler passes its exception to Write. Under a shared lock,
 * Write creates a file named by timestamp, writes process details and then the exception tree
 * through WriteException, and finally calls Trim to keep only the newest MAX_REPORTS files by
 * creation time. ClearReports deletes matching files under the same lock, so it cannot run while a
 * report is being written or trimmed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;

namespace NorneVex.Areas.Logs;

public static partial class CrashReporter
{
    /// <summary>
    /// The prefix and the extension form the crash-*.log pattern that ClearReports and Trim match;
    /// files with other names in the folder are never deleted by them.
    /// </summary>
    const string FILE_PREFIX = "crash-";
    const string FILE_EXTENSION = ".log";
    /// <summary>
    /// Trim deletes the oldest reports beyond this count.
    /// </summary>
    const int MAX_REPORTS  = 200;

    /// <summary>
    /// Serializes Write and ClearReports, since the three events can fire on different threads at
    /// the same time.
    /// </summary>
    private static readonly object _sync = new();
    private static bool _isInitialized;

    public static string ReportsFolder { get; } =
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrashReports");

    public static void Initialize(Application application)
    {
        if (_isInitialized)
            return;

        // Set before subscribing, so a second Initialize returns early instead of adding the
        // handlers again, which would write every crash twice.
        _isInitialized = true;

        // Write's StreamWriter cannot create a missing folder, so the folder is made here;
        // CreateDirectory does nothing if it already exists.
        Directory.CreateDirectory(ReportsFolder);

        // Manual catches
        if (application is not null)
            application.UnhandledException += OnApplicationUnhandledException;

        // This event has no Handled flag, so its handler can only record the exception.
        AppDomain.CurrentDomain.UnhandledException += OnDomainUnhandledException;
        // Raised when a faulted task's exception was never read, typically when the task is
        // finalized.
        TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
    }

    public static void ClearReports()
    {
        lock (_sync)
        {
            // If Initialize never ran, the folder may not exist and there is nothing to delete.
            if (!Directory.Exists(ReportsFolder))
                return;

            foreach (var file in Directory.GetFiles(ReportsFolder, FILE_PREFIX + "*" + FILE_EXTENSION))
            {
                File.Delete(file);
            }
        }
    }

    private static void OnApplicationUnhandledException(
        object sender,
        Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
        Write(
            source: "Application.UnhandledException",
            exception: e.Exception);

        // Marking the exception handled keeps the XAML application running after the report is
        // written.
        e.Handled = true;
    }

    private static void OnDomainUnhandledException(
        object? sender,
        System.UnhandledExceptionEventArgs e)
    {
        // ExceptionObject is typed as object; a thrown value that is not an Exception becomes null
        // here, and Write then writes only the header.
        Write(
            source: "AppDomain.UnhandledException",
            exception: e.ExceptionObject as Exception);
    }

    private static void OnUnobservedTaskException(
        object? sender,
        UnobservedTaskExceptionEventArgs e)
    {
        Write(
            source: "TaskScheduler.UnobservedTaskException",
            exception: e.Exception);

        // Marks the exception as observed after it is recorded.
        e.SetObserved();
    }

    private static void Write(
        string source,
        Exception? exception,
        string? message = null)
    {
        lock (_sync)
        {
            // Milliseconds are included and the parts are joined by dashes, so the name stays
            // valid as a file name.
            var timestamp = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss-fff");
            var file = Path.Combine(ReportsFolder, FILE_PREFIX + timestamp + FILE_EXTENSION);

            // The using declaration disposes the writer at the end of the lock block, after Trim
            // has run.
            using var writer = new StreamWriter(file);

            writer.WriteLine("Lornetia Crash Report");
            writer.WriteLine("----------------------");
            writer.WriteLine();
            writer.WriteLine($"Date        : {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
            writer.WriteLine($"Source      : {source}");
            writer.WriteLine($"Thread      : {Environment.CurrentManagedThreadId}");
            writer.WriteLine($"Process     : {Environment.ProcessId}");
            writer.WriteLine($"Application : {Environment.ProcessPath}");
            writer.WriteLine($"Directory   : {Environment.CurrentDirectory}");
            writer.WriteLine($"64-Bit       : {Environment.Is64BitProcess}");
            writer.WriteLine();

            // The message section is written only when the message has visible text.
            if (!string.IsNullOrWhiteSpace(message))
            {
                writer.WriteLine("Message");
                writer.WriteLine("-------");
                writer.WriteLine(message);
                writer.WriteLine();
            }

            if (exception is not null)
            {
                WriteException(writer, exception, 0);
            }

            writer.Flush();

            // Trimming inside the lock keeps a deletion from overlapping another report's write or
            // a ClearReports call.
            Trim();
        }
    }

    private static void Trim()
    {
        // Sorted newest first, so Last() in the loop below is always the oldest remaining report.
        var files = new DirectoryInfo(ReportsFolder)
            .GetFiles(FILE_PREFIX + "*" + FILE_EXTENSION)
            .OrderByDescending(x => x.CreationTimeUtc)
            .ToList();

        // For example, with 201 matching files one pass runs and deletes the single oldest file.
        while (files.Count > MAX_REPORTS)
        {
            var file = files.Last();

            files.Remove(file);

            file.Delete();
        }
    }

    /// <summary>
    /// The exception's type, message and stack trace, then its inner exceptions one level deeper.
    /// </summary>
    private static void WriteException(StreamWriter writer, Exception exception, int depth)
    {
        // Two spaces per level: a top exception gets none, its inner exceptions get 2, and theirs
        // get 4.
        var indent = new string(' ', depth * 2);
        writer.WriteLine($"{indent}{exception.GetType().FullName}: {exception.Message}");
        writer.WriteLine($"{indent}{exception.StackTrace}");
        writer.WriteLine();

        // An AggregateException's InnerException holds only its first child, so InnerExceptions is
        // used to write every branch.
        var inner = exception is AggregateException aggregate ? aggregate.InnerExceptions.ToArray() : [exception.InnerException];
        foreach (var innerException in inner.Where(x => x is not null))
            WriteException(writer, innerException!, depth + 1);
    }
}
