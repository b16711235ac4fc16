using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging.Abstractions;
using NorneVex.Interfaces;
using NorneVex.Managers;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class HomeTests
{
    [Fact]
    public async Task Home_shows_the_signed_in_employees_day_leave_balances_and_unread_memos()
    {
        await using var server = await StandInServer.StartAsync(0);
        var home = Home(await SignIn(server.BaseUrl, Employee, EmployeePassword), new Tracking());

        await home.OnLoadedAsync();

        Assert.Equal("Omar", home.FirstName);
        Assert.Equal(DateTime.Today, home.TodayAttendance.Model.Date);
        // The balances are compared in the order the server lists them, not sorted.
        Assert.Equal([21d, 10d, 0d], home.LeaveBalances.Select(b => b.Model.Balance));
        // Sorted before comparing, so the test does not depend on the order unread memos arrive
        // in.
        Assert.Equal(["memo-1", "memo-2"], home.NotificationManager.UnreadMemos.Select(m => m.Id).Order());
        Assert.Equal(NotificationStatus.Updated, home.NotificationManager.Status);
    }

    static HomeViewModel Home(ServerSession s, ITrackingService tracking) =>
        new(s.Attendance, new Location(), NullLogger<HomeViewModel>.Instance, s.Leave, s.Employees, s.Memos, tracking, new UserManager(s.Auth));

    /// <summary>Tracking that starts with the given result.</summary>
    public class Tracking(TrackingStartResult result = TrackingStartResult.Started) : ITrackingService
    {
        public bool IsTracking { get; private set; }
        public event EventHandler<bool> TrackingStateChanged;
        public Task<TrackingStartResult> StartTracking()
        {
            // Only a Started result raises the event, passing true, and sets IsTracking. Any other
            // result returns with no event and IsTracking left false.
            if (result == TrackingStartResult.Started) TrackingStateChanged?.Invoke(this, IsTracking = true);
            return Task.FromResult(result);
        }
        public Task StopTracking()
        {
            // Raises false on every call, even when tracking never started.
            TrackingStateChanged?.Invoke(this, IsTracking = false);
            return Task.CompletedTask;
        }
        public Task ResumeIfEnabled() => Task.CompletedTask;
    }

    class Location : ILocationService
    {
        public Task EnsureLocationAccess() => Task.CompletedTask;
        public Task<DeviceLocation> GetLocation() => Task.FromResult(new DeviceLocation(24.7, 46.7, null, DateTime.UtcNow));
    }
}
