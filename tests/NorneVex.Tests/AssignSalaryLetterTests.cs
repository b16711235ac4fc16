using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>A salary letter filed by the manager for an employee.</summary>
public class AssignSalaryLetterTests
{
    static AssignSalaryLetterTests() => LocaleString.IsEnglishFunc = () => true;

    static async Task<AssignSalaryLetterViewModel> Form(StandInServer server) =>
        new((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Ess, null) { ToArabic = "البنك", ToEnglish = "Bank", InArabic = true, Justiciation = "loan" };

    [Fact]
    public async Task A_salary_letter_filed_by_the_manager_reaches_the_picked_employee_in_the_chosen_language()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = await Form(server);
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.SubmitCommand.ExecuteAsync(null);

        Assert.Empty(alerts);
        var letter = Assert.Single((await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results);
        Assert.Equal(("Salary letter", "Bank", "True", "False", "loan"), (letter.RequestTypeText.English, letter.Items["DirectedToEnglish"], letter.Items["IsInArabic"], letter.Items["IsInEnglish"], letter.Items["Justification"]));
    }

    [Fact]
    public async Task A_letter_without_a_picked_employee_is_refused_and_nothing_is_filed()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = await Form(server);
        FormsTests.Alerts.Attach(vm);
        await vm.SubmitCommand.ExecuteAsync(null);

        Assert.Equal($"Employee: {AppResources.Validation_Required}", vm.ErrorMessage);
        Assert.Empty(server.Store.Requests);
    }
}
