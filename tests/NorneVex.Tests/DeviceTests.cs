using System.Reflection;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Microsoft.Extensions.Logging.Abstractions;
using NorneVex.Configurations;
using NorneVex.Interfaces;
using NorneVex.Services;
using NorneVex.ViewModels;
using Stubs.Devices;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class DeviceTests
{
    [Fact]
    public async Task Tracking_switched_off_on_the_server_does_not_start()
    {
        await using var server = await StandInServer.StartAsync(0);
        server.Store.Tracking.TrackingEnabled = false;
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var tracking = new TrackingService(null, employee.Attendance, new LocationService(new StandInGps()), NullLogger<TrackingService>.Instance);

        Assert.Equal(TrackingStartResult.DisabledByServer, await tracking.StartTracking());
        Assert.Empty(server.Store.Heartbeats);
    }

    [Fact]
    public async Task Tracking_sends_the_position_as_a_heartbeat()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var gps = new StandInGps { Latitude = 24.8, Longitude = 46.64 };
        var tracking = new TrackingService(new AppConfig(NullLogger<AppConfig>.Instance), employee.Attendance, new LocationService(gps), NullLogger<TrackingService>.Instance);

        Assert.Equal(TrackingStartResult.Started, await tracking.StartTracking());
        for (var i = 0; i < 50 && server.Store.Heartbeats.Count == 0; i++) await Task.Delay(100);
        await tracking.StopTracking();

        var (userId, beat) = Assert.Single(server.Store.Heartbeats);
        Assert.Equal(("emp-2", 24.8, 46.64), (userId, beat.Latitude, beat.Longitude));
    }

    [Fact]
    public async Task Face_sign_in_opens_home_for_the_employee_whose_face_was_saved()
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var faces = new NoScreenFaceCapture(session.Auth, session.Token, new StandInCamera());
        await faces.LoginAndSaveUserImageAsync();
        await session.Token.ClearToken();
        var navigation = DispatchProxy.Create<INavigationService, SplashTests.NavigationRecorder>();
        var login = new LoginViewModel(session.Auth, session.Token, navigation, null, NullLogger<LoginViewModel>.Instance, faces);

        await ((IAsyncRelayCommand)login.LoginWithFaceIdCommand).ExecuteAsync(null);

        Assert.Equal([PageUrls.HOME], ((SplashTests.NavigationRecorder)(object)navigation).Routes);
        Assert.Equal("Omar Khalil", session.Token.User.Identity.Name);
    }

    /// <summary>The capture modal needs a screen: the camera's photo is taken as the modal would return it.</summary>
    class NoScreenFaceCapture(IAuthService auth, ITokenProvider token, StandInCamera camera) : FaceCaptureService(auth, token, camera)
    {
        protected override Task<string> TakePhotoAsync() => Task.FromResult(camera.TakePhoto());
    }
}
