using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>Requests the manager files for an employee through their view models against the server stand-in.</summary>
public class AssignFixationSalaryAndOutOfOfficeTests
{
    /// <summary>
    /// Makes LocaleString pick English text for every test in this class.
    /// </summary>
    static AssignFixationSalaryAndOutOfOfficeTests() => LocaleString.IsEnglishFunc = () => true;

    static readonly DateTimeOffset Day = new(2027, 3, 10, 0, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// Both FixationSalary cases build the same view model, and only the no-notes case leaves Notes
    /// null. An unknown form name throws ArgumentException.
    /// </summary>
    static BaseViewModel Fill(string form, ServerSession s) => form switch
    {
        "FixationSalary" or "FixationSalary, no notes" => new AssignFixationSalaryViewModel(s.Ess, s.Employees) { Notes = form == "FixationSalary" ? "fix" : null },
        "OutOfOffice" => new AssignOutOfOfficeViewModel(s.Ess, s.Employees) { Date = Day, From = TimeSpan.FromHours(9), To = TimeSpan.FromHours(11), Description = "bank" },
        _ => throw new ArgumentException(form),
    };

    /// <summary>
    /// The employee's session is opened while the server is still up, and the caller disposes the
    /// returned server with await using.
    /// </summary>
    static async Task<(StandInServer, dynamic, List<string>, ServerSession)> File(string form, string employee, bool serverDown = false)
    {
        var server = await StandInServer.StartAsync(0);
        dynamic vm = Fill(form, await SignIn(server.BaseUrl, Manager, ManagerPassword));
        var alerts = FormsTests.Alerts.Attach(vm);
        if (employee != null)
        {
            // Assert.Single fails the test unless the search finds exactly one employee for the
            // name.
            await vm.SearchEmployeeCommand.ExecuteAsync(employee);
            vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        }
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        if (serverDown) await server.App.StopAsync();
        // When the command does not allow a submit, nothing is sent.
        if (vm.SubmitCommand.CanExecute(null)) await vm.SubmitCommand.ExecuteAsync(null);
        return (server, vm, alerts, omar);
    }

    /// <summary>
    /// Counts the requests the session sees through an empty search.
    /// </summary>
    static async Task<int> Filed(ServerSession s) => (await s.Employees.SearchRequests(new SearchModel())).Results.Length;

    [Theory]
    [InlineData("FixationSalary")]
    [InlineData("OutOfOffice")]
    public async Task A_form_filed_for_the_picked_employee_reaches_that_employee(string form)
    {
        var (server, _, alerts, omar) = await File(form, "omar");
        await using var _ = server;
        Assert.Empty(alerts);
        Assert.Equal(1, await Filed(omar));
    }

    [Fact]
    public async Task An_out_of_office_without_an_employee_is_not_sent()
    {
        var (server, _, _, omar) = await File("OutOfOffice", null);
        await using var _ = server;
        Assert.Equal(0, await Filed(omar));
    }

    [Fact]
    public async Task An_out_of_office_the_server_cannot_take_shows_why()
    {
        // The server stops after the form is filled, so the send fails and exactly one alert is
        // expected.
        var (server, _, alerts, _) = await File("OutOfOffice", "omar", serverDown: true);
        await using var _ = server;
        Assert.Single(alerts);
    }

    [Fact]
    public async Task A_salary_fixation_without_an_employee_asks_for_one()
    {
        var (server, _, alerts, omar) = await File("FixationSalary", null);
        await using var _ = server;
        Assert.Equal([$"{AppResources.Employee}: {AppResources.Validation_Required}"], alerts);
        Assert.Equal(0, await Filed(omar));
    }

    [Fact]
    public async Task A_salary_fixation_the_server_refuses_shows_why()
    {
        // The server's refusal text shows both as the alert and in ErrorMessage; the cast is
        // needed because vm is dynamic.
        var (server, vm, alerts, omar) = await File("FixationSalary, no notes", "omar");
        await using var _ = server;
        Assert.Equal(["Notes is required"], alerts);
        Assert.Equal("Notes is required", (string)vm.ErrorMessage);
        Assert.Equal(0, await Filed(omar));
    }
}
