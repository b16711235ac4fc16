using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Areas.DynamicRequests.ViewModels;
using NorneVex.Areas.DynamicRequests.ViewModels.Fields;
using NorneVex.Helpers.Commands;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class DynamicRequestTests
{
    static DynamicRequestTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>The seeded IT support form, opened as the self-service list opens it.</summary>
    static async Task<(DynamicRequestViewModel, ServerSession, List<string>)> Open(StandInServer server)
    {
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = new DynamicRequestViewModel(employee.Dynamic) { NavigationData = "form-it" };
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.OnLoadedAsync();
        return (vm, employee, alerts);
    }

    static T Field<T>(DynamicRequestViewModel vm, string id) => vm.Fields!.Where(f => f.FieldId == id).OfType<T>().Single();

    static Task Submit(DynamicRequestViewModel vm) => ((IAsyncRelayCommand)vm.SubmitCommand).ExecuteAsync(null);

    [Fact]
    public async Task The_form_opens_with_its_steps_and_a_filled_form_is_stored()
    {
        await using var server = await StandInServer.StartAsync(0);
        var (vm, employee, alerts) = await Open(server);
        Assert.Equal("IT support", vm.Title);
        Assert.Equal(["Problem", "Details"], vm.FieldsGroupedBySteps.Select(s => s.Step.Title));
        Assert.Equal(13, vm.Fields!.Count);

        Field<ShortAnswerViewModel>(vm, "f-subject").Value = "Printer jammed";
        var device = Field<OptionDropdownViewModel>(vm, "f-device");
        device.SelectedOption = device.Options[0];
        Field<OptionCheckboxViewModel>(vm, "f-apps").Options[1].IsSelected = true;
        Field<DateViewModel>(vm, "f-date").Value = new DateTimeOffset(2027, 3, 1, 0, 0, 0, TimeSpan.Zero);
        var department = Field<SelectDepartmentViewModel>(vm, "f-department");
        await department.Departments.SearchAsync("audit");
        department.SelectedDepartment = department.Departments[0];
        await Submit(vm);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        Assert.Single((await employee.Employees.SearchRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task Missing_required_answers_are_refused_with_their_message_and_nothing_is_sent()
    {
        await using var server = await StandInServer.StartAsync(0);
        var (vm, employee, _) = await Open(server);

        await Submit(vm);

        Assert.Equal("Subject is required 1/3", vm.ErrorMessage);
        Assert.Empty((await employee.Employees.SearchRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task An_answer_breaking_its_fields_rule_is_refused_with_the_rules_message()
    {
        await using var server = await StandInServer.StartAsync(0);
        var (vm, _, _) = await Open(server);
        Field<ShortAnswerViewModel>(vm, "f-subject").Value = new string('x', 81);

        await Submit(vm);

        Assert.Equal("Short title 1/3", vm.ErrorMessage);
    }
}
