using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>A missing punch the manager files for an employee, through its view model against the server stand-in.</summary>
public class AssignMissingPunchTests
{
    static AssignMissingPunchTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>Files a check-out on 10 March 2027 at 08:30 for omar (the date picker's value carries the time of day it was set at); answers the alerts shown and the requests omar then has (none when the server was stopped before the send).</summary>
    static async Task<(List<string> Alerts, RequestModel[] Filed)> File(string note, bool serverDown = false)
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = new AssignMissingPunchViewModel((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Ess)
        {
            Date = new DateTimeOffset(new DateTime(2027, 3, 10, 17, 45, 0)), Time = new TimeSpan(8, 30, 0), Note = note,
        };
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.SearchEventCommand.ExecuteAsync("out");
        vm.EventWrapper = Assert.Single(vm.Events);
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        if (serverDown) await server.App.StopAsync();
        if (vm.SubmitCommand.CanExecute(null)) await vm.SubmitCommand.ExecuteAsync(null);
        return (alerts, serverDown ? [] : (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task A_missing_punch_filed_for_the_picked_employee_reaches_that_employee()
    {
        var filed = Assert.Single((await File("forgot")).Filed);
        Assert.Equal(["2027-03-10", "08:30:00", "1", "forgot"], new[] { "Date", "Time", "InOutMode", "Note" }.Select(k => filed.Items[k]));
    }

    [Fact]
    public async Task A_missing_punch_with_a_blank_note_is_not_sent() => Assert.Empty((await File(" ")).Filed);

    [Fact]
    public async Task A_missing_punch_the_server_cannot_take_shows_why()
    {
        var (alerts, _) = await File("forgot", serverDown: true);
        Assert.Single(alerts);
    }
}
