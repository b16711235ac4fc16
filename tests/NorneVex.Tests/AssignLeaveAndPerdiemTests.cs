using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>Manager forms that file a request for a picked employee (leave, per diem).</summary>
public class AssignLeaveAndPerdiemTests
{
    /// <summary>
    /// Fixed UTC midnight. Leave runs to the next day and per diem runs three days from it.
    /// </summary>
    static readonly DateTimeOffset Day = new(2027, 3, 10, 0, 0, 0, TimeSpan.Zero);

    static AssignLeaveAndPerdiemTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>Each form filled as its page fills it, the employee picked by a search for "omar".</summary>
    static async Task<BaseViewModel> Fill(string form, ServerSession s)
    {
        // Any name other than "Leave" or "Perdiem" throws an ArgumentException.
        switch (form)
        {
            case "Leave":
                var leave = new AssignLeaveViewModel(s.Leave, s.Employees) { StartDate = Day, EndDate = Day.AddDays(1), Note = "family" };
                await leave.OnLoadedAsync();
                await leave.SearchEmployeeCommand.ExecuteAsync("omar");
                leave.AssignedEmployeeWrapper = Assert.Single(leave.Employees);
                // Type 0 needs neither an attachment nor a replacement, so the filled leave form
                // can be sent as is.
                PickType(leave, 0);
                FormsTests.Alerts.Attach(leave);
                return leave;
            case "Perdiem":
                // App.EmployeesVM is set before the per diem form is built and stays set for later
                // tests.
                App.EmployeesVM = new EmployeesViewModel(s.Employees);
                var perdiem = new AssignPerdiemViewModel(s.Ess) { From = Day, To = Day.AddDays(3), Note = "fair" };
                await perdiem.OnLoadedAsync();
                await perdiem.SearchEmployeeCommand.ExecuteAsync("omar");
                (perdiem.AssignedEmployeeWrapper, perdiem.CountryWrapper) = (Assert.Single(perdiem.Employees), perdiem.Countries[^1]);
                FormsTests.Alerts.Attach(perdiem);
                return perdiem;
            default: throw new ArgumentException(form);
        }
    }

    /// <summary>Picks the leave type and waits for the balance and day count it loads in the background, which must not outlive the server.</summary>
    static void PickType(AssignLeaveViewModel vm, int type)
    {
        // Cleared first, so the wait below sees the value loaded for the new type and not one left
        // from an earlier pick.
        vm.HolidayLeaveDaysCount = null;
        vm.SelectedLeaveType = vm.LeaveTypes[type];
        // Polls for up to 5000 ms and fails the test if the count never arrives.
        Assert.True(SpinWait.SpinUntil(() => vm.HolidayLeaveDaysCount != null, 5000));
    }

    /// <summary>
    /// BaseViewModel has no SubmitCommand, so the property is looked up on the runtime type, which
    /// must expose one castable to IAsyncRelayCommand.
    /// </summary>
    static Task Submit(BaseViewModel vm) => ((IAsyncRelayCommand)vm.GetType().GetProperty("SubmitCommand").GetValue(vm)).ExecuteAsync(null);

    [Theory]
    [InlineData("Leave")]
    [InlineData("Perdiem")]
    public async Task A_form_filed_by_the_manager_reaches_the_picked_employee(string form)
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = await Fill(form, manager);

        await Submit(vm);

        Assert.Null(vm.ErrorMessage);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        Assert.Single((await omar.Employees.SearchRequests(new SearchModel())).Results);
        // The request is filed for the employee, so the manager's own list stays empty.
        Assert.Empty((await manager.Employees.SearchRequests(new SearchModel())).Results);
    }

    [Theory]
    [InlineData(1, nameof(AppResources.Attachment))]
    [InlineData(2, nameof(AppResources.NameReplacementEmployee))]
    public async Task A_leave_whose_type_needs_an_attachment_or_a_replacement_is_refused_without_it(int type, string field)
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = (AssignLeaveViewModel)await Fill("Leave", manager);
        PickType(vm, type);

        await Submit(vm);

        // The field name resolves through ResourceManager to the same label the form shows, e.g.
        // Attachment followed by the required-field text.
        Assert.Equal($"{AppResources.ResourceManager.GetString(field)}: {AppResources.Validation_Required}", vm.ErrorMessage);
        // The manager sees nothing pending, so the refused leave was never sent.
        Assert.Empty((await manager.Employees.SearchPendingRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task A_sick_leave_goes_with_its_attached_file()
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = (AssignLeaveViewModel)await Fill("Leave", manager);
        PickType(vm, 1);
        // Type 1 would be refused without this file, whose name the employee's request must carry
        // as attachment.txt.
        vm.Attachment = await FormsTests.Invoice();

        await Submit(vm);

        Assert.Null(vm.ErrorMessage);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        Assert.Equal("attachment.txt", Assert.Single((await omar.Employees.SearchRequests(new SearchModel())).Results).Items.GetValueOrDefault("Attachment"));
    }

    [Fact]
    public async Task A_per_diem_ending_before_it_starts_is_not_sent()
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = (AssignPerdiemViewModel)await Fill("Perdiem", manager);
        // One day before From, three days earlier than the valid end.
        vm.To = Day.AddDays(-1);

        await Submit(vm);

        // Only the absence of a pending request is checked, not which message is shown.
        Assert.Empty((await manager.Employees.SearchPendingRequests(new SearchModel())).Results);
    }
}
