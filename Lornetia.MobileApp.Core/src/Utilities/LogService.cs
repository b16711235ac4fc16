using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Lornetia.MobileApp.Core.Utilities
{
    /// <summary>
    /// Logs a failure for a caller that answers a default result instead of throwing.
    /// </summary>
    public class LogService
    {
        public static LogService Instance { get; } = new();

        public Task<T> LogExceptionAsync<T>(Exception exception, ILogger logger)
        {
            logger.LogError(exception, "{Message}", exception.Message);
            return Task.FromResult(default(T));
        }
    }
}
