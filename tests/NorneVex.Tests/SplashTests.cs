/*
 * Checks that the splash page opens home or login depending on the stored token's expiry. It uses
 * a token store fixed to one token and a navigation proxy that records routes. NavigationRecorder
 * is also used by the other test classes to capture navigation.
 */
using System.Reflection;
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using NorneVex;
using NorneVex.ViewModels;
using Xunit;

namespace NorneVex.Tests;

public class SplashTests
{
    [Theory]
    [InlineData(2, PageUrls.HOME)]
    [InlineData(-2, PageUrls.LOGIN)]
    public async Task Splash_opens_home_only_with_an_unexpired_stored_token(int hoursLeft, string expected)
    {
        // Two hours ahead gives an unexpired token and home; two hours back gives login.
        var stored = new TokenModel("token", "7", DateTime.UtcNow.AddHours(hoursLeft))
        {
            Properties = new TokenPropertiesModel { Name = "omar", Role = "EMPLOYEE" }
        };
        var navigation = DispatchProxy.Create<INavigationService, NavigationRecorder>();

        await new SplashViewModel(new TokenProvider(new TokenStore(stored)), navigation).OnLoadedAsync();

        Assert.Equal([expected], ((NavigationRecorder)(object)navigation).Routes);
    }

    /// <summary>Records the routes NavigateTo is asked for.</summary>
    public class NavigationRecorder : DispatchProxy
    {
        public List<string> Routes { get; } = new();
        public List<object> Data { get; } = new();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Routes and Data are appended together, so index i in each belongs to the same
            // navigation.
            if (method.Name == nameof(INavigationService.NavigateTo)) { Routes.Add((string)args[0]); Data.Add(args[1]); }
            // Every call, navigation or not, returns a completed task, so awaited navigation
            // finishes at once.
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Always returns the token it was built with; saving and clearing do nothing.
    /// </summary>
    private class TokenStore(TokenModel token) : ITokenStorageService
    {
        public Task<TokenModel> GetToken() => Task.FromResult(token);
        public Task SaveToken(TokenModel model) => Task.CompletedTask;
        public Task ClearToken() => Task.CompletedTask;
    }
}
