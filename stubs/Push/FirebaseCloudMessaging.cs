// Stands in for Firebase Cloud Messaging (Plugin.Firebase, not served; no Firebase project here) with the
// members the app calls: registering succeeds, and no push message arrives (notices come over the
// server's SignalR hub), so the notification events are never raised.
#pragma warning disable CS0067
using Plugin.Firebase.CloudMessaging.EventArgs;

namespace Plugin.Firebase.CloudMessaging
{
    public class CrossFirebaseCloudMessaging
    {
        public static CrossFirebaseCloudMessaging Current { get; } = new();

        public event EventHandler<FCMNotificationReceivedEventArgs> NotificationReceived;
        public event EventHandler<FCMNotificationOpenedEventArgs> NotificationOpened;

        public Task RegisterForPushNotificationsAsync() => Task.CompletedTask;
    }

    public class FCMNotification
    {
        public IDictionary<string, string> Data { get; } = new Dictionary<string, string>();
    }
}

namespace Plugin.Firebase.CloudMessaging.EventArgs
{
    public class FCMNotificationReceivedEventArgs(FCMNotification notification) : System.EventArgs
    {
        public FCMNotification Notification => notification;
    }

    public class FCMNotificationOpenedEventArgs(FCMNotification notification) : System.EventArgs
    {
        public FCMNotification Notification => notification;
    }
}
