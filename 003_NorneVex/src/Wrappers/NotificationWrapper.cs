using Lornetia.MobileApp.Shared.Models;
using NorneVex.Dialogs;
using NorneVex.Resources;
using NorneVex.Services;
using NorneVex.Settings;
using NorneVex.Views;
using NorneVex.Views.EmployeeRequests;
using Microsoft.Extensions.DependencyInjection;

namespace NorneVex.Wrappers;

/// <summary>
/// A notification item shown to the user.
/// </summary>
public class NotificationWrapper : WrapperBase<NotificationModel>
{
    /// <summary>
    /// Only a Concerned notification becomes Read and is saved; other statuses are left as they
    /// are.
    /// </summary>
    private async void MarkAsRead()
    {
        if (Properties.Status == Lornetia.MobileApp.Shared.Enumerations.NotificationStatus.Concerned)
        {
            Properties.Status = Lornetia.MobileApp.Shared.Enumerations.NotificationStatus.Read;

            await MicrosoftInfoService.SaveNotification(Properties);
        }
    }
}
