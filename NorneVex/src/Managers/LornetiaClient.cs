/*
 * Keeps a SignalR connection to the notifications hub at the configured base URL, authenticated
 * with the token provider's current value. ConnectAsync builds the connection through SetupClient
 * on first use and starts it when it is disconnected. SetupClient registers handlers for the hub's
 * messages, which log them, raise OnNotificationsRecieved or OnRemoveNotifications, or remove
 * entries directly through NotificationManager. IsConnected follows start and stop and the
 * connection's reconnecting, reconnected and closed events. DisconnectAsync stops the connection
 * and clears every notification from NotificationManager, while Dispose releases the connection.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;

namespace NorneVex.Managers;

public class LornetiaClient : IDisposable
{
    readonly ILogger _logger;
    readonly ITokenProvider _tokenProvider;
    readonly IAppConfig _config;

    /// <summary>
    /// Null until SetupClient builds it with a non-empty token, and set back to null once
    /// DisposeHub finishes.
    /// </summary>
    HubConnection? _connection;

    public bool IsConnected { get; private set; }

    public event EventHandler<NotificationModel[]>? OnNotificationsRecieved;
    public event EventHandler<string[]>? OnRemoveNotifications;

    public LornetiaClient(ITokenProvider tokenProvider, ILogger<LornetiaClient> logger, IAppConfig config)
    {
        _logger = logger;
        _config = config;
        _tokenProvider = tokenProvider;
    }

    /// <summary>
    /// Connects to the hub with the held token; the shell calls it once signed in.
    /// </summary>
    public async Task ConnectAsync()
    {
        // SetupClient leaves the field null when the token is empty; in that case the check below
        // fails, nothing starts, and IsConnected stays false.
        if (_connection is null)
            SetupClient();
        // The property pattern fails for null and for any state other than Disconnected, so
        // StartAsync runs only on a stopped connection.
        if (_connection is { State: HubConnectionState.Disconnected })
        {
            await _connection.StartAsync();
            // If StartAsync throws, this line is skipped, IsConnected keeps its previous value and
            // the exception goes to the caller.
            IsConnected = true;
        }
    }

    /// <summary>
    /// Closes the connection at sign-out and takes back what it delivered; the next ConnectAsync
    /// starts it again with the next user's token.
    /// </summary>
    public async Task DisconnectAsync()
    {
        if (_connection is not null)
            await _connection.StopAsync();
        IsConnected = false;
        // The IDs are copied to an array first, because RemoveNotification changes the collection
        // being read.
        Array.ForEach(NotificationManager.Instance.NotificationItems.Select(n => n.Id).ToArray(), NotificationManager.Instance.RemoveNotification);
    }

    void SetupClient()
    {
        if (string.IsNullOrWhiteSpace(_tokenProvider.Value))
        {
            _logger.LogDebug($"{nameof(LornetiaClient)}: Token is empty, connection setup won't be made.");
            return;
        }

        if (_connection is not null &&
            _connection.State == HubConnectionState.Connected)
        {
            _logger.LogDebug($"{nameof(LornetiaClient)}: Connection already made, skipping {nameof(SetupClient)} call.");
            return;
        }

        // ConnectAsync calls SetupClient only while the field is null, so each built connection
        // gets its handlers once. After a drop it retries after 0, 2, 10 and 30 seconds, and then
        // raises Closed.
        _connection ??= new HubConnectionBuilder()
                                .WithUrl($"{_config.BaseUrl}/hubs/notifications", options =>
                                {
                                    // Called on every connection attempt, so reconnects send the
                                    // token's current value without rebuilding the connection.
                                    options.AccessTokenProvider = () => Task.FromResult<string?>(_tokenProvider.Value);
                                    // WebSockets is tried first, with long polling as the
                                    // fallback.
                                    options.Transports = HttpTransportType.WebSockets
                                                       | HttpTransportType.LongPolling;
                                })
                                .WithAutomaticReconnect([
                                    TimeSpan.FromSeconds(0),
                                    TimeSpan.FromSeconds(2),
                                    TimeSpan.FromSeconds(10),
                                    TimeSpan.FromSeconds(30)
                                ])
                                .Build();

        // These strings must match the server's hub method names exactly, including their
        // spelling.
        _connection.On<string>("Dev-Log", ReceivDevLogMessage);
        _connection.On<NotificationModel>("Notify", ReceivNotification);
        _connection.On<NotificationModel[]>("SendInitNotofications", ReceivInitNotification);
        _connection.On<string>("RemoveNotification", RemoveReceivedNotification);
        _connection.On<string[]>("RemoveNotifications", RemoveManyReceivedNotifications);

        // The delays in these handlers only postpone the completion of the returned task; the
        // state flag is already set before they begin.
        _connection.Reconnected += async _ =>
        {
            IsConnected = true;
            _logger.LogDebug("Connection reconnected");
            await Task.Delay(2_000);
        };

        _connection.Reconnecting += async _ =>
        {
            IsConnected = false;
            _logger.LogDebug("Reconnecting connection...");
            await Task.Delay(2_000);
        };

        // The error is null when the connection was stopped normally, and set when it failed or
        // reconnecting gave up.
        _connection.Closed += async error =>
        {
            IsConnected = false;
            _logger.LogError(error, "Connection closed");
            await Task.Delay(2_000);
        };
    }

    public void Dispose()
    {
        DisposeHub();
    }

    async void DisposeHub()
    {
        if (_connection is not null)
        {
            // Dispose does not wait for this, so it returns before the connection is fully
            // disposed.
            await _connection.DisposeAsync();
            _connection = null;
        }
    }

    private void ReceivDevLogMessage(string log)
    {
        _logger.LogDebug($"[Dev]: {log}");
    }

    private void ReceivInitNotification(NotificationModel[] notifications)
    {
        _logger.LogInformation("Notifications receiveds");
        OnNotificationsRecieved?.Invoke(this, notifications);
    }

    private void ReceivNotification(NotificationModel notification)
    {
        _logger.LogInformation("One Notifications receiveds");
        // A single notification is wrapped in a one-element array, so subscribers handle initial
        // batches and single pushes through the same event.
        OnNotificationsRecieved?.Invoke(this, [notification]);
    }

    private void RemoveReceivedNotification(string notificationId)
    {
        // A single removal goes straight to NotificationManager, while batch removals are raised
        // as OnRemoveNotifications for subscribers to handle.
        NotificationManager.Instance.RemoveNotification(notificationId);
    }

    private void RemoveManyReceivedNotifications(string[] ids)
    {
        OnRemoveNotifications?.Invoke(this, ids);
    }
}
