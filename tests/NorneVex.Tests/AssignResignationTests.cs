using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>A resignation filed by the manager for an employee.</summary>
public class AssignResignationTests
{
    /// <summary>
    /// Runs once before any test in the class, so LocaleString resolves to English for all of them.
    /// </summary>
    static AssignResignationTests() => LocaleString.IsEnglishFunc = () => true;

    [Fact]
    public async Task A_resignation_filed_by_the_manager_reaches_the_picked_employee()
    {
        await using var server = await StandInServer.StartAsync(0);
        // Zero offset keeps the date from moving to a neighbouring day when it is converted.
        var vm = new AssignResignationViewModel((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Ess) { Note = "moving", Date = new DateTimeOffset(2027, 1, 20, 0, 0, 0, TimeSpan.Zero) };
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.SubmitCommand.ExecuteAsync(null);

        // Unlike the course form, this one shows no alert on success.
        Assert.Empty(alerts);
        var omars = (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results;
        Assert.Equal("Resignation", Assert.Single(omars).RequestTypeText.English);
        // The date reaches the request as yyyy-MM-dd, with no time or offset.
        Assert.Equal("2027-01-20", omars[0].Items["Date"]);
    }
}
