/*
 * Covers sign-in, SMS confirmation, password reset, logout and the error-log setting through their
 * view models against an in-process server. Each test builds a ServerSession for its token
 * provider and auth service, plus a recording navigation proxy. It then runs a command and checks
 * the token state, the error message and the routes visited. Settings tests keep user settings in
 * an in-memory store instead of file storage.
 */
using System.Reflection;
using Lornetia.MobileApp.Shared;
using Microsoft.Extensions.Logging.Abstractions;
using Stubs.Server;
using NorneVex.Helpers.Commands;
using NorneVex.Interfaces;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.ViewModels;
using Xunit;
using static NorneVex.Tests.ServerSession;
using NavigationRecorder = NorneVex.Tests.SplashTests.NavigationRecorder;

namespace NorneVex.Tests;

public class SignInTests
{
    /// <summary>
    /// Returns the proxy together with its Routes list, which fills as the proxy is asked to
    /// navigate.
    /// </summary>
    static (INavigationService, List<string>) Navigation()
    {
        var navigation = DispatchProxy.Create<INavigationService, NavigationRecorder>();
        return (navigation, ((NavigationRecorder)(object)navigation).Routes);
    }

    static async Task<LoginViewModel> LogIn(ServerSession session, INavigationService navigation, string email, string password)
    {
        var vm = new LoginViewModel(session.Auth, session.Token, navigation, new AppService(), NullLogger<LoginViewModel>.Instance) { Email = email, Password = password };
        // The command is cast to IAsyncRelayCommand so the test can await the whole login.
        await ((CommunityToolkit.Mvvm.Input.IAsyncRelayCommand)vm.LoginCommand).ExecuteAsync(null);
        return vm;
    }

    [Fact]
    public async Task Login_keeps_the_token_and_opens_home()
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = new ServerSession(server.BaseUrl);
        var (navigation, routes) = Navigation();

        await LogIn(session, navigation, Employee, EmployeePassword);

        // A successful login stores a valid token and navigates exactly once, to home.
        Assert.True(session.Token.IsValid);
        Assert.Equal([PageUrls.HOME], routes);
    }

    [Fact]
    public async Task Login_opened_with_an_email_signs_in_with_it()
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = new ServerSession(server.BaseUrl);
        var (navigation, routes) = Navigation();
        // as a launch with username=... or a tapped push opens the sign-in page
        var vm = new LoginViewModel(session.Auth, session.Token, navigation, new AppService(), NullLogger<LoginViewModel>.Instance) { NavigationData = new LoginModel { Email = Employee }, Password = EmployeePassword };

        // Loading copies the email passed as NavigationData into Email, so the login uses it with
        // only the password typed.
        await vm.OnLoadedAsync();
        await ((CommunityToolkit.Mvvm.Input.IAsyncRelayCommand)vm.LoginCommand).ExecuteAsync(null);

        Assert.Equal(Employee, vm.Email);
        Assert.Equal([PageUrls.HOME], routes);
    }

    [Theory]
    [InlineData("omar.example.com", EmployeePassword, "Email is not valid")]
    [InlineData(Employee, "wrong", "The email or password is incorrect")]
    public async Task Login_shows_why_it_failed_and_stays(string email, string password, string message)
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = new ServerSession(server.BaseUrl);
        var (navigation, routes) = Navigation();

        var vm = await LogIn(session, navigation, email, password);

        // Both failures leave the token invalid and navigate nowhere; the message only has to
        // contain the expected text.
        Assert.Contains(message, vm.ErrorMessage);
        Assert.False(session.Token.IsValid);
        Assert.Empty(routes);
    }

    [Theory]
    [InlineData("0000", false)]
    [InlineData("4321", true)]
    public async Task Login_with_sms_verification_goes_home_only_with_the_right_code(string code, bool home)
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = new ServerSession(server.BaseUrl);
        var (navigation, routes) = Navigation();
        // This account needs SMS confirmation, so login stops at the confirmation page instead of
        // home.
        await LogIn(session, navigation, "nadia.otp@example.com", "Otp#2026");
        Assert.Equal([PageUrls.CONFIRM_LOGIN], routes);

        // The data sent with the first recorded navigation is handed to the confirmation page, as
        // navigation would hand it.
        var confirm = new ConfirmLoginViewModel(session.Auth, session.Token, navigation) { Code = code, NavigationData = ((NavigationRecorder)(object)navigation).Data[0] };
        await confirm.OnLoadedAsync();
        await ((IAsyncRelayCommand)confirm.LoginCommand).ExecuteAsync(null);

        Assert.Equal(home, session.Token.IsValid);
        // The right code gives a valid token, no error and home; the wrong code gives the error
        // and no token.
        Assert.Equal(home ? null : "The verification code is incorrect", confirm.ErrorMessage);
        Assert.Equal(home, routes.Contains(PageUrls.HOME));
    }

    [Theory]
    [InlineData(Employee, null)]
    [InlineData("nobody@example.com", "No account has this email")]
    public async Task Reset_password_sends_the_link_and_returns_to_login(string email, string error)
    {
        await using var server = await StandInServer.StartAsync(0);
        var (navigation, routes) = Navigation();
        var vm = new ForgetPasswordViewModel(new ServerSession(server.BaseUrl).Auth, navigation) { Email = email };

        await ((IAsyncRelayCommand)vm.ContinueCommand).ExecuteAsync(null);

        Assert.Equal(error, vm.ErrorMessage);
        // A known email returns to login with no error; an unknown one shows the error and stays.
        Assert.Equal(error is null, routes.Contains(PageUrls.LOGIN));
    }

    [Fact]
    public async Task Logout_clears_the_token_tells_the_server_and_returns_to_login()
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        // Keeps the token string so it can be replayed after logout.
        var token = session.Token.Value;
        var (navigation, routes) = Navigation();

        await Settings(session, navigation, new UserSettingsStore()).LogoutCommand.ExecuteAsync(null);

        Assert.False(session.Token.IsValid);
        Assert.Equal([PageUrls.LOGIN], routes);
        // Restores the old token locally with a fresh expiry. The server must still reject it,
        // which shows logout revoked it on the server and not only on the device.
        await session.Token.UpdateToken(new TokenModel(token, "2", DateTime.UtcNow.AddHours(1)) { Properties = new() { Name = "omar" } });
        await Assert.ThrowsAsync<Lornetia.MobileApp.Core.UnAuthorizedException>(() => session.Auth.GetEmployee());
    }

    [Fact]
    public async Task Logout_with_a_token_the_server_has_expired_keeps_the_session()
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        // Expires the token on the server only; the device still sees it as valid.
        server.Store.Tokens[session.Token.Value].ExpireDate = DateTime.UtcNow.AddHours(-1);
        var settings = Settings(session, Navigation().Item1, new UserSettingsStore());

        await settings.LogoutCommand.ExecuteAsync(null);

        Assert.NotNull(settings.ErrorMessage);
        // Logout fails with an error and the local token stays, so the user remains signed in.
        Assert.True(session.Token.IsValid);
    }

    [Fact]
    public async Task The_error_log_choice_is_kept_for_the_next_start()
    {
        var store = new UserSettingsStore();
        // The session is never signed in and points where no server is expected to answer;
        // toggling the error log needs no server.
        var settings = Settings(new ServerSession("http://127.0.0.1:9"), Navigation().Item1, store);

        await settings.ErrorLogCommand.ExecuteAsync(null);

        Assert.True(settings.ReadErrorLog);
        // The choice is both shown on the page and saved to the store for the next start.
        Assert.True((await store.GetUserSettings()).ReadErrorLog);
    }

    /// <summary>
    /// Builds the settings page with a new LornetiaClient on the session's token and config, so
    /// logout acts on the same token the session holds.
    /// </summary>
    static SettingsViewModel Settings(ServerSession session, INavigationService navigation, IFileStorageService store) =>
        new(session.Token, session.Auth, navigation, store, null, new AppService(), new(session.Token, NullLogger<NorneVex.Managers.LornetiaClient>.Instance, session.AppConfig));

    /// <summary>
    /// Keeps settings in memory; GetUserSettings returns null until Save has been called.
    /// </summary>
    public class UserSettingsStore : IFileStorageService
    {
        UserSettings _settings;
        public Task<UserSettings> GetUserSettings() => Task.FromResult(_settings);
        public Task Save(UserSettings model) => Task.FromResult(_settings = model);
    }
}
