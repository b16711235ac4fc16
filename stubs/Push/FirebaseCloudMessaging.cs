// Stands in for Firebase Cloud Messaging (Plugin.Firebase, not served; no Firebase project here) with the
// members the app calls. Registering watches the folder the setting Push:Folder names (relative to the app's
// folder, or absolute): each message file that appears there, JSON such as {"Data": {"title": "Hi"}, "Opened": true},
// raises NotificationOpened when the user opened the message, else NotificationReceived, with its data.
using System.Text.Json;
using Plugin.Firebase.CloudMessaging.EventArgs;

namespace Plugin.Firebase.CloudMessaging
{
    public class CrossFirebaseCloudMessaging
    {
        public static CrossFirebaseCloudMessaging Current { get; } = new();

        public string Folder { get; set; }

        public event EventHandler<FCMNotificationReceivedEventArgs> NotificationReceived;
        public event EventHandler<FCMNotificationOpenedEventArgs> NotificationOpened;

        private FileSystemWatcher _watcher;

        public Task RegisterForPushNotificationsAsync()
        {
            if (string.IsNullOrEmpty(Folder)) return Task.CompletedTask;
            var folder = Directory.CreateDirectory(Path.GetFullPath(Folder, AppContext.BaseDirectory)).FullName;
            // the events reach the app on the thread that registered (the UI thread), as a push does
            var context = SynchronizationContext.Current;
            _watcher = new FileSystemWatcher(folder) { EnableRaisingEvents = true };
            _watcher.Created += (_, e) =>
            {
                if (Read(e.FullPath) is not { } message) return;
                if (context is null) Raise(message);
                else context.Post(_ => Raise(message), null);
            };
            return Task.CompletedTask;
        }

        private void Raise(Message message)
        {
            var notification = new FCMNotification();
            foreach (var (key, value) in message.Data ?? []) notification.Data[key] = value;
            if (message.Opened) NotificationOpened?.Invoke(this, new(notification));
            else NotificationReceived?.Invoke(this, new(notification));
        }

        /// <summary>
        /// The file may still be being written when it appears: it is read once it holds a whole message
        /// (null when it holds none within two seconds).
        /// </summary>
        private static Message Read(string path)
        {
            for (var tries = 0; tries < 20; tries++, Thread.Sleep(100))
                try { return JsonSerializer.Deserialize<Message>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web)); }
                catch (Exception) { }
            return null;
        }

        private record Message(Dictionary<string, string> Data, bool Opened);
    }

    public class FCMNotification
    {
        public IDictionary<string, string> Data { get; } = new MessageData();

        /// <summary>Shows its entries where the app logs a message's data.</summary>
        private class MessageData : Dictionary<string, string>
        {
            public override string ToString() => string.Join(", ", this.Select(d => $"{d.Key}={d.Value}"));
        }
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
