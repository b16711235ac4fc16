using System.Runtime.CompilerServices;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;
/// <summary>
/// The menu of the shell; each item's page type comes from the route table.
/// </summary>
public partial class ShellViewModel : BaseViewModel
{
    public string HomeTitle => AppResources.Home;
    public Type HomePageType => NavigationRoute.GetPageType(PageUrls.HOME);
    public string NotificationsTitle => AppResources.Notifications;
    public Type NotificationsPageType => NavigationRoute.GetPageType(PageUrls.NOTIFICATIONS);
    public string SettingsTitle => AppResources.Settings;
    public Type SettingsPageType => NavigationRoute.GetPageType(PageUrls.SETTINGS);
}
