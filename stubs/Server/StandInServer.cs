// Stands in for the app's backend server: starts it on 127.0.0.1 (Main for `dotnet run`, StartAsync for tests).
using Lornetia.MobileApp.Shared;
using Microsoft.AspNetCore.SignalR;

namespace Stubs.Server;

public sealed class StandInServer : IAsyncDisposable
{
    public WebApplication App { get; private init; }
    public Store Store { get; private init; }
    public string BaseUrl { get; private init; }

    public static async Task Main(string[] args)
    {
        var config = new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "serversettings.json"), optional: true)
            .AddEnvironmentVariables()
            .AddCommandLine(args)
            .Build();
        await using var server = await StartAsync(config.GetValue("Port", 5080), Path.Combine(AppContext.BaseDirectory, config.GetValue("TokensFile", "tokens.json")));
        Console.WriteLine($"Stand-in server listening on {server.BaseUrl} (Ctrl+C stops it)");
        await server.App.WaitForShutdownAsync();
    }

    /// <summary>Starts the server on 127.0.0.1; port 0 takes a free port. Issued tokens are kept in tokensFile when given.</summary>
    public static async Task<StandInServer> StartAsync(int port, string tokensFile = null)
    {
        LocaleString.IsEnglishFunc ??= () => true;
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.AddFilter("Microsoft", LogLevel.Warning);
        var store = Store.Load(Path.Combine(AppContext.BaseDirectory, "serverdata.json"), tokensFile);
        builder.Services.AddSingleton(store);
        builder.Services.AddSignalR().AddJsonProtocol(o => o.PayloadSerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();
        store.Hub = app.Services.GetRequiredService<IHubContext<NotificationsHub>>();
        Api.Map(app, store);
        await app.StartAsync();
        return new StandInServer { App = app, Store = store, BaseUrl = app.Urls.First() };
    }

    public async ValueTask DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
    }
}
