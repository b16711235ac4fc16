using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>An overtime filed by the manager for an employee (AssignOverTime) against the server stand-in.</summary>
public class AssignOverTimeTests
{
    static AssignOverTimeTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>
    /// The server is disposed when File returns, so the employee's requests are read inside it;
    /// with serverDown none are read and the array is empty. Alerts are attached after the employee
    /// search, so only the submit's alerts are collected.
    /// </summary>
    static async Task<(AssignOverTimeViewModel, RequestModel[], List<string>)> File(TimeSpan? to, bool serverDown = false)
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = new AssignOverTimeViewModel(manager.Ess)
            { Date = new DateTimeOffset(2027, 3, 10, 0, 0, 0, TimeSpan.Zero), From = TimeSpan.FromHours(17), To = to, Description = "release" };
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        var alerts = FormsTests.Alerts.Attach(vm);
        if (serverDown) await server.App.StopAsync();
        if (vm.SubmitCommand.CanExecute(null)) await vm.SubmitCommand.ExecuteAsync(null);
        return (vm, serverDown ? [] : (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results, alerts);
    }

    [Fact]
    public async Task An_overtime_filed_by_the_manager_reaches_the_picked_employee() =>
        Assert.Equal("Overtime", Assert.Single((await File(TimeSpan.FromHours(19))).Item2).RequestTypeText.English);

    [Fact]
    public async Task An_overtime_without_its_end_time_is_not_sent()
    {
        // A null end time leaves the submit command disabled, so nothing reaches the employee.
        var (vm, filed, _) = await File(null);
        Assert.False(vm.SubmitCommand.CanExecute(null));
        Assert.Empty(filed);
    }

    [Fact]
    public async Task An_overtime_the_server_cannot_take_shows_why() => Assert.Single((await File(TimeSpan.FromHours(19), serverDown: true)).Item3);
}
