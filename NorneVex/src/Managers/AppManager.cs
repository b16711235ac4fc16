/*
 * Compares a version read from Firebase remote config with the running app and asks the user to
 * update when they differ. GetLastVersion skips the check on WinUI or without connectivity.
 * Otherwise it builds a CheckForUpdateModel from a stored force flag and the remote version. It
 * then returns at once, shows an update dialog, or shows a toast. A false dialog result opens the
 * platform store page when the update is forced, or the remote home page otherwise.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Managers
{
    public class AppManager
    {
        private static readonly AppManager _instance = new();
        public static AppManager Instance => _instance;
        
        public string Version {  get; private set; } 
        public bool HasUpdate { get; private set; }
        public bool IsUpdateRequired { get; private set; }

        public string GoolgePlayStoreUrl { get; set; }
        public string AppStoreUrl { get; set; }


        public AppManager()
        {
        }

        /// <summary>
        /// Returns null when remote config yields no version. The force flag comes from Platform
        /// storage and is read before the remote fetch.
        /// </summary>
        private async Task<CheckForUpdateModel?> GetCheckForUpdateModel(ILogger logger, bool interrupt = false)
        {
            var forceResult = await Platform.GetLastValueAsync<bool>("force_update");
            var appVersion = await FirebaseRemoteConfigService.Instance.GetServiceValueAsync(
                logger,
                FirebaseRemoteConfigService.APP_VERSION,
                interrupt);

            if (string.IsNullOrEmpty(appVersion))
                return null;

            return new()
            {
                IsForceUpdate = forceResult,
                LastVersion = appVersion
            };
        }
        /// <summary>
        /// Returns true when the versions match, when the dialog yields true or null, or when the
        /// device cannot update. Returns false for skipped platforms, missing data, a false dialog
        /// result that led to launching a page, or any exception.
        /// </summary>
        public async Task<bool> GetLastVersion(ILogger logger, bool interrupt = false)
        {
            if (DeviceInfo.Platform == DevicePlatform.WinUI)
                return false;

            if (!ConnectivityService.Instance.IsSuccess)
                return false;
            try
            {
                var info = await GetCheckForUpdateModel(logger, interrupt);
                if (info == null)
                {
                    return false;
                }

                string version = info.LastVersion;
                var forceResult = info.IsForceUpdate;

                if (string.IsNullOrEmpty(version))
                    return false;

                // Plain string equality, so "1.2" and "1.2.0" count as different and lead to the
                // update path.
                if (version.Equals(Version))
                    return true;

                bool canUpdate = VersionTracking.Default.CanUpdate();

                if (canUpdate)
                {
                    // When the update is forced, the cancel label is passed as an empty string
                    // instead of the Cancel text.
                    bool? updateResult = await DialogsManager.Instance.AlertDialog(
                        StringService.Instance.To_update_the_app,
                        StringService.Instance.To_update_the_app_click_on_update,
                        forceResult ? "" : StringService.Instance.Cancel,
                        StringService.Instance.Update,
                        false);

                    logger.LogInformation($"Update result is {updateResult}");

                    // Only an explicit false acts here; true or null falls to the else and returns
                    // true.
                    if (updateResult.HasValue && !updateResult.Value)
                    {
                        if (forceResult)
                        {
                            // Windows shares the App Store URL with iOS, and other platforms
                            // launch nothing.
                            if (OperatingSystem.IsAndroid())
                            {
                                await Launcher.OpenAsync(GoolgePlayStoreUrl);
                            }
                            else if (OperatingSystem.IsWindows() || OperatingSystem.IsIOS())
                            {
                                await Launcher.OpenAsync(AppStoreUrl);
                            }
                        }
                        else
                        {
                            // A second remote-config read, done only on the non-forced path; an
                            // empty value launches nothing.
                            var homePageRef = await FirebaseRemoteConfigService.Instance.GetServiceValueAsync(
                                logger,
                                FirebaseRemoteConfigService.HOME_PAGE,
                                interrupt);

                            if (!string.IsNullOrEmpty(homePageRef))
                            {
                                await Launcher.OpenAsync(homePageRef);
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // Both branches return true; the forced case only adds a toast saying the
                    // latest version cannot be downloaded.
                    if (forceResult)
                    {
                        await DialogsManager.Instance.ToastDialogAsync(
                            StringService.Instance.Lastest_version_cannot_be_downloaded);
                        return true;
                    }
                    else
                        return true;
                }

                return false;
            }
            catch(Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                logger.LogError(ex.Message);
                return false;
            }
        }
    }
}
