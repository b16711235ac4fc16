// Stands in for the app's backend server: the notifications hub; on connect it sends the caller's unread notifications.
using Microsoft.AspNetCore.SignalR;

namespace Stubs.Server;

public class NotificationsHub(Store store) : Hub
{
    public override async Task OnConnectedAsync()
    {
        await Clients.Caller.SendAsync("Dev-Log", $"Connected as employee {Context.UserIdentifier}");
        await Clients.Caller.SendAsync("SendInitNotofications", store.Unread(Context.UserIdentifier));
    }
}
