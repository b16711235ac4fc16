/*
 * Holds app-wide settings as plain settable properties behind IAppConfig: base address, version,
 * build, connection timeout and operating system name.
 */
using Lornetia.MobileApp.Core.Interrfaces;

namespace NorneVex.Configurations
{
    public class AppConfig : IAppConfig
    {
        private readonly Microsoft.Extensions.Logging.ILogger _logger;

        /// <summary>
        /// This is fixed at compile time. BaseUrl does not start from it and stays null until
        /// assigned.
        /// </summary>
        public const string BASE_URL = "https://app.example";
        public string BaseUrl { get; set; }
        public string AppVersion { get; set; }
        public string AppBuild { get; set; }
        public double ConnectionTimeout { get; set; }
        public string OpeartingSystemName { get; set; }

        public AppConfig(Microsoft.Extensions.Logging.ILogger<AppConfig> logger)
        {
            _logger = logger;
        }

        public void SetData() { }
    }
}
