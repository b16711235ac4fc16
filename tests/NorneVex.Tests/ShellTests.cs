/*
 * Checks the app's hub pages: the log page, the self-service catalogue, the pending-operation
 * counts, the employee hub and the manager menu. Navigation is captured by swapping a recording
 * proxy into each view model's private navigation service, so tests read back the routes each
 * command asked for, in order. Tests that need data sign in to an in-process server; the log page
 * and the employee hub need none.
 */
using System.Reflection;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using NorneVex.Areas.Logs;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;
using NavigationRecorder = NorneVex.Tests.SplashTests.NavigationRecorder;

namespace NorneVex.Tests;

public class ShellTests
{
    [Fact]
    public void The_log_page_lists_what_was_logged_while_the_settings_toggle_was_on()
    {
        // LogsManager.Instance is shared by the whole process, so the lines read later are
        // filtered by this logger's category.
        var logger = new LornetiaLoggerProvider().CreateLogger("Home");

        // Only the warning logged while IsEnabled is true is kept; the one after it is dropped,
        // and the toggle is left off.
        LogsManager.Instance.IsEnabled = true;
        logger.LogWarning("attendance loaded");
        LogsManager.Instance.IsEnabled = false;
        logger.LogWarning("memos loaded");

        var lines = new LogViewModel().Logs.Where(l => l.Category == "Home").ToList();
        Assert.Equal(["attendance loaded"], lines.Select(l => l.Log));
        Assert.Equal(LogLevel.Warning, lines[0].LogLevel);
    }

    [Fact]
    public async Task The_self_service_catalogue_shows_the_servers_enabled_services_and_each_tile_opens_its_page()
    {
        await using var server = await StandInServer.StartAsync(0);
        var ess = new EssViewModel((await SignIn(server.BaseUrl, Employee, EmployeePassword)).Ess, new MemoryCache(new MemoryCacheOptions()));
        var routes = Navigate(ess);

        await ess.OnLoadedAsync();
        foreach (var tile in ess.Items)
            await ess.GoToServiceCommand.ExecuteAsync(tile.Model);

        Assert.Equal(["Leave", "Excuse", "Loan", "TravelTicket", "Purchase"], ess.Items.Take(5).Select(i => i.Model.Label));
        Assert.DoesNotContain(ess.Items, i => i.Model.Label == "Archived form");
        Assert.Equal([PageUrls.LEAVE, PageUrls.EXCUSE, PageUrls.LOAN, PageUrls.TRAVEL_TICKET, PageUrls.PURCHASE], routes.Take(5));
        Assert.Contains(PageUrls.MISSINGPUNCH, routes);
        // The count of non-null routes equals the tile count, so every tile navigated to a route.
        Assert.Equal(ess.Items.Count, routes.Count(r => r is not null));
    }

    [Fact]
    public async Task Pending_operations_count_what_waits_for_the_manager()
    {
        await using var server = await StandInServer.StartAsync(0);
        // No load call follows, so the test relies on construction alone to start fetching the
        // counts.
        var pending = new PendingOperationViewModel((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Employees);

        // Polls up to 50 times at 50 ms (about 2.5 seconds) for Counts to be filled.
        for (var i = 0; i < 50 && pending.Counts is null; i++) await Task.Delay(50);

        Assert.Equal(1, pending.Counts.PendingDecisions);
    }

    [Fact]
    public async Task Each_entry_of_the_employee_hub_opens_its_list()
    {
        var hub = new EmployeeViewModel();
        var routes = Navigate(hub);

        // No server is involved: each command is expected only to navigate.
        foreach (var entry in new[] { hub.GoToRequestsCommand, hub.GoToPayslipsCommand, hub.GoToLeavesCommand, hub.GoToDecisionsCommand, hub.GoToViolationsCommand, hub.GoToMemoCommand })
            await entry.ExecuteAsync(null);

        Assert.Equal([PageUrls.EMPLOYEE_REQUESTS, PageUrls.EMPLOYEE_PAYSLIPS, PageUrls.EMPLOYEE_LEAVES, PageUrls.EMPLOYEE_DECISIONS, PageUrls.EMPLOYEE_VIOLATIONS, PageUrls.EMPLOYEE_MEMOES], routes);
    }

    [Fact]
    public async Task The_manager_menu_is_for_managers_and_each_entry_opens_its_page()
    {
        await using var server = await StandInServer.StartAsync(0);
        var menu = new ManagerViewModel((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Token);
        var routes = Navigate(menu);

        foreach (var entry in new[] { menu.GoToAttendanceRecordsCommand, menu.GoToWorkShiftsCommand, menu.GoToAssignRequestCommand })
            entry.Execute(null);

        // IsManager follows the signed-in token, so the employee's token gives false.
        Assert.True(menu.IsManager);
        Assert.False(new ManagerViewModel((await SignIn(server.BaseUrl, Employee, EmployeePassword)).Token).IsManager);
        Assert.Equal([PageUrls.MANAGER_ATTENDANCE_RECORDS, PageUrls.MANAGER_WORKSHIFTS, PageUrls.ASSIGN_REQUEST], routes);
    }

    /// <summary>Records the routes the view model navigates to.</summary>
    internal static List<string> Navigate(BaseViewModel vm)
    {
        var navigation = DispatchProxy.Create<INavigationService, NavigationRecorder>();
        // Replaces the private _navService field with a Lazy wrapping the proxy. If that field is
        // renamed, GetField returns null and SetValue throws.
        typeof(BaseViewModel).GetField("_navService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, new Lazy<INavigationService>(navigation));
        // The proxy object is itself the recorder, so the cast through object reaches its Routes
        // list, which fills as the view model navigates.
        return ((NavigationRecorder)(object)navigation).Routes;
    }
}
