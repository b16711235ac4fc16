/*
 * Shows one notification, taken from the navigation data when the page loads.
 */
using Lornetia.MobileApp.Shared;
using NorneVex.Helpers;
using NorneVex.Wrappers;
using Windows.Storage;
using Windows.System;

namespace NorneVex.ViewModels;

public class NotificationDetailsViewModel : BaseViewModel
{
    public NotificationWrapper Notification { get => field; set => SetProperty(ref field, value); }

    /// <summary>
    /// Shows the notification the list opened.
    /// </summary>
    public override Task OnLoadedAsync() => LoadData(NavigationData);

    public async Task LoadData(object data)
    {

        await ProcessAndDoSafeAsync(() =>
       {
           // Anything other than a NotificationWrapper, null included, throws the localized load
           // error, and Notification keeps its previous value.
           var notification = (data as NotificationWrapper)
               ?? throw new Exception(App.Localize("Notification_DetailsLoad"));

           Notification = notification;
	   });

    }
}
