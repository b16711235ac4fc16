/*
 * Drives the in-process server with two signed-in sessions: an employee files a loan request, and
 * a hub client holding the manager's token receives the resulting notification. The tests then
 * check what the shell and notification view models show. Hub delivery is asynchronous, so each
 * expectation is awaited through Until rather than asserted at once. The second test reuses one
 * client across a sign-out and a new sign-in to check that notifications do not carry over between
 * users.
 */
using System.Reflection;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging.Abstractions;
using NorneVex.Managers;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class NotificationTests
{
    [Fact]
    public async Task A_notification_the_server_sends_is_listed_and_counted_and_leaves_when_the_hub_takes_it_back()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        // The client connects with the manager's token. The shell is built and the connection
        // awaited before the loan is filed, so the notice is sent to a connected client.
        using var client = new LornetiaClient(manager.Token, NullLogger<LornetiaClient>.Instance, manager.AppConfig);
        var shell = new ShellViewModel(client);
        await Until(() => client.IsConnected);
        // Built with no arguments, yet the test expects it to list the notices the client
        // receives.
        var list = new NotificationViewModel();

        var loan = await employee.Ess.RequestLoan(new LoanModel { Amount = 900, NumberOfMonths = 3, StartDate = new DateTime(2027, 2, 1) });
        await Until(() => list.Items.Any(n => n.Title == "New Loan request"));
        var notice = list.Items.First(n => n.Title == "New Loan request");
        Assert.False(notice.IsRead);
        // The badge text is the shell's item count as a string, so one notice gives "1".
        Assert.Equal(shell.Notification.NotificationItems.Count.ToString(), shell.NotificationsBadge);

        // Marks the range that starts at index 0 and spans every listed item, so the notice is
        // read wherever it sits.
        list.MarkAsRead(0, list.Items.Count);
        Assert.True(notice.IsRead);

        // Single fails the test unless exactly one request is pending, which is the loan just
        // filed.
        var filed = (await manager.Employees.SearchPendingRequests(new SearchModel())).Results.Single();
        await manager.Requests.Fire(new RequestTriggerModel { RequestId = filed.Id, Type = RequestModelTriggerType.Approve });
        // Approving the request should make the hub withdraw the notice, removing it from both the
        // list and the shell.
        await Until(() => !list.Items.Contains(notice));
        Assert.DoesNotContain(shell.Notification.NotificationItems, n => n.Id == notice.NotificationId);
    }

    [Fact]
    public async Task After_one_user_signs_out_the_next_gets_their_own_notifications_and_none_of_the_last_ones()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var app = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        using var client = new LornetiaClient(app.Token, NullLogger<LornetiaClient>.Instance, app.AppConfig);
        var shell = new ShellViewModel(client);
        await employee.Ess.RequestLoan(new LoanModel { Amount = 900, NumberOfMonths = 3, StartDate = new DateTime(2027, 2, 1) });
        await Until(() => shell.Notification.NotificationItems.Any(n => n.Title.English == "New Loan request"));
        var notice = shell.Notification.NotificationItems.First(n => n.Title.English == "New Loan request");

        // Signs the shared client's user out through the settings page; the recorder absorbs the
        // navigation that logout makes.
        await new SettingsViewModel(app.Token, app.Auth, DispatchProxy.Create<INavigationService, SplashTests.NavigationRecorder>(), null, null, null, client).LogoutCommand.ExecuteAsync(null);
        // The TokenProvider the client was built on now holds the employee's token, so the test
        // expects the client to reconnect as that user.
        await app.Token.UpdateToken(await app.Auth.Login(Employee, EmployeePassword));
        shell = new ShellViewModel(client);
        // The manager's earlier notice must not show for the new user.
        await Until(() => client.IsConnected && !shell.Notification.NotificationItems.Contains(notice));

        // A fresh manager session approves the request, which should notify the employee now
        // signed in on the shared client.
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var filed = (await manager.Employees.SearchPendingRequests(new SearchModel())).Results.Single();
        await manager.Requests.Fire(new RequestTriggerModel { RequestId = filed.Id, Type = RequestModelTriggerType.Approve });
        await Until(() => shell.Notification.NotificationItems.Any(n => n.Title.English == "Loan request Approved"));
    }

    /// <summary>
    /// Polls the condition every 100 ms, up to 100 times (about 10 seconds), then asserts it once
    /// more, so a condition that never becomes true fails the test instead of passing silently.
    /// </summary>
    static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 100 && !condition(); i++)
            await Task.Delay(100);
        Assert.True(condition());
    }
}
