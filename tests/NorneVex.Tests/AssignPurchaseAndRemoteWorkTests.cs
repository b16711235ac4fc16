using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>Requests the manager files for an employee through their view models against the server stand-in.</summary>
public class AssignPurchaseAndRemoteWorkTests
{
    /// <summary>
    /// Runs once before any test in the class, so LocaleString resolves to English for all of them.
    /// </summary>
    static AssignPurchaseAndRemoteWorkTests() => LocaleString.IsEnglishFunc = () => true;

    static readonly DateTimeOffset Day = new(2027, 3, 10, 0, 0, 0, TimeSpan.Zero);

    static BaseViewModel Fill(string form, ServerSession s) => form switch
    {
        "Purchase" => new AssignPurchaseViewModel(s.Ess, s.Employees) { Date = Day, PurchaseReason = "toner", Amount = 120 },
        "RemoteWork" => new AssignRemoteWorkViewModel(s.Ess, s.Employees) { Date = Day, Note = "home" },
        _ => throw new ArgumentException(form),
    };

    [Theory]
    [InlineData("Purchase", "omar")]
    [InlineData("RemoteWork", "omar")]
    [InlineData("RemoteWork", null)]
    public async Task A_form_filed_for_the_picked_employee_reaches_that_employee_and_none_without_one(string form, string employee)
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        dynamic vm = Fill(form, manager);
        // Attached before any search, so the form shows its messages through the test handler
        // rather than a real page.
        FormsTests.Alerts.Attach(vm);
        if (employee != null)
        {
            await vm.SearchEmployeeCommand.ExecuteAsync(employee);
            vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        }

        await vm.SubmitCommand.ExecuteAsync(null);

        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        // A successful submit leaves ErrorMessage null. Without an employee, the form names the
        // missing field and sends nothing.
        Assert.Equal(employee == null ? $"{AppResources.Employee}: {AppResources.Validation_Required}" : null, vm.ErrorMessage);
        Assert.Equal(employee == null ? 0 : 1, (await omar.Employees.SearchRequests(new SearchModel())).Results.Length);
    }

    [Fact]
    public async Task Overlapping_searches_typed_key_by_key_list_the_employee_once()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = (AssignPurchaseViewModel)Fill("Purchase", await SignIn(server.BaseUrl, Manager, ManagerPassword));

        // The four searches start without waiting for one another. Whatever order they finish in,
        // the list must end with omar once.
        await Task.WhenAll(new[] { "o", "om", "oma", "omar" }.Select(vm.SearchEmployeeCommand.ExecuteAsync));

        Assert.Single(vm.Employees);
    }
}
