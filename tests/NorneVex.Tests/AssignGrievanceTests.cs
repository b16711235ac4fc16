using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>A grievance filed by the manager for an employee.</summary>
public class AssignGrievanceTests
{
    /// <summary>
    /// Runs once before any test here and makes every LocaleString resolve as English.
    /// </summary>
    static AssignGrievanceTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>The manager picks omar and, when pickDepartment, the department found for "audit", then sends; returns the form, its alerts and omar's requests.</summary>
    static async Task<(AssignGrievanceViewModel, List<string>, RequestModel[])> FileGrievance(bool pickDepartment)
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = new AssignGrievanceViewModel((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Ess)
            { Subject = "noise", Description = "open office", GrievanceDestination = GrievanceDestination.InternalAudit };
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        // The department search runs in both cases, so pickDepartment alone decides whether one is
        // picked.
        await vm.SearchGrievanceCommand.ExecuteAsync("audit");
        vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        // Null leaves the department unpicked, which the refusal test relies on.
        vm.GrievanceDestinationWrapper = pickDepartment ? Assert.Single(vm.GrievanceDestinations) : null;
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.SubmitCommand.ExecuteAsync(null);
        return (vm, alerts, (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task A_grievance_filed_by_the_manager_reaches_the_picked_employee()
    {
        var (_, alerts, omars) = await FileGrievance(true);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        var grievance = Assert.Single(omars);
        Assert.Equal("Grievance", grievance.RequestTypeText.English);
        // The department id and the DirectedTo value, taken from the picked department and the
        // InternalAudit destination, reach the stored request's items as strings.
        Assert.Equal(("dep-audit", "2"), (grievance.Items["DepartmentId"], grievance.Items["DirectedTo"]));
    }

    [Fact]
    public async Task A_grievance_without_a_department_is_refused_and_nothing_is_sent()
    {
        var (vm, _, omars) = await FileGrievance(false);

        // The missing department is reported under the AttendanceRecord_Event label, followed by
        // the required-field text.
        Assert.Equal($"{AppResources.AttendanceRecord_Event}: {AppResources.Validation_Required}", vm.ErrorMessage);
        Assert.Empty(omars);
    }
}
