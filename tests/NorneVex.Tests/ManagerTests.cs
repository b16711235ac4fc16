/*
 * Covers manager work through view models against StandInServer: acting on pending requests and
 * decisions, team attendance and shifts, assigning a loan and the request catalogue. Start begins
 * a server and signs in both the manager and the employee, and each test disposes the server with
 * await using. Act and OpenShift hold the shared open, load and attach steps, and
 * FormsTests.Alerts replaces navigation so submits can run without a shell.
 */
using Lornetia.MobileApp.Shared;
using Microsoft.Extensions.Caching.Memory;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Models;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>Manager jobs through their view models against the server stand-in.</summary>
public class ManagerTests
{
    /// <summary>
    /// English mode, so the .English status and name comparisons below match.
    /// </summary>
    static ManagerTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>
    /// Hands back the server undisposed; each caller disposes it with await using.
    /// </summary>
    static async Task<(StandInServer, ServerSession, ServerSession)> Start()
    {
        var server = await StandInServer.StartAsync(0);
        return (server, await SignIn(server.BaseUrl, Manager, ManagerPassword), await SignIn(server.BaseUrl, Employee, EmployeePassword));
    }

    /// <summary>The manager opens the employee's pending request from the list and takes the named action on it.</summary>
    static async Task<RequestDetailsViewModel> Act(ServerSession manager, RequestModelTriggerType action, string note)
    {
        // The list must hold exactly one pending request, the one the employee filed.
        var pending = new PendingRequestViewModel(manager.Employees);
        await pending.OnLoadedAsync();
        // NavigationData is set before OnLoadedAsync, which loads the request it names.
        var details = new RequestDetailsViewModel(manager.Requests) { NavigationData = Assert.Single(pending.Items), Notes = note };
        await details.OnLoadedAsync();
        // Takes the one trigger of the wanted type; Single throws if there is none or more than
        // one.
        details.ActiveTrigger = details.Request.Triggers.Single(t => t.Type == action);
        FormsTests.Alerts.Attach(details);
        await details.SubmitCommand.ExecuteAsync(null);
        return details;
    }

    [Theory]
    [InlineData(RequestModelTriggerType.Approve, "Approved")]
    [InlineData(RequestModelTriggerType.Reject, "Rejected")]
    public async Task A_request_the_employee_filed_is_acted_on_by_the_manager_and_the_employee_sees_its_status(RequestModelTriggerType action, string status)
    {
        var (server, manager, employee) = await Start();
        await using var _ = server;
        // The employee files the loan through the service directly, not through a form.
        await employee.Ess.RequestLoan(new LoanModel { Amount = 5000, NumberOfMonths = 10, StartDate = new DateTime(2027, 1, 1) });

        Assert.True((await Act(manager, action, "checked")).IsSuccess);

        var mine = new EmployeeRequestCollection(employee.Employees, null);
        await mine.RefreshCommand.ExecuteAsync(null);
        // The employee's refreshed list must show one request whose status matches the manager's
        // action.
        Assert.Equal(status, Assert.Single(mine).Model.StatusText.English);
        var pending = new PendingRequestViewModel(manager.Employees);
        await pending.OnLoadedAsync();
        // Once acted on, the request leaves the manager's pending list.
        Assert.Empty(pending.Items);
    }

    [Fact]
    public async Task The_team_attendance_shows_each_member_and_one_employee_picked_opens_a_day()
    {
        var (server, manager, _) = await Start();
        await using var __ = server;
        var records = new ManagerAttendanceRecordsViewModel(manager.Employees, manager.Attendance, new UserManager(manager.Auth));
        await records.OnLoadedAsync();
        // Only emp-2 and emp-3 may own rows; Distinct and Order give sorted unique ids whatever
        // the row order.
        Assert.Equal(["emp-2", "emp-3"], records.Items.Select(d => d.Model.Employee.Id).Distinct().Order());

        await records.SearchEmployeeCommand.ExecuteAsync("omar");
        records.AssignedEmployeeWrapper = Assert.Single(records.Employees);
        // OnLoadedCommand reloads after the pick, and every row must then belong to emp-2.
        await records.OnLoadedCommand.ExecuteAsync(null);
        Assert.All(records.Items, d => Assert.Equal("emp-2", d.Model.Employee.Id));

        var day = new ManagerAttendanceDetailsViewModel(manager.Attendance) { NavigationData = records.Items[0].Model };
        await day.OnLoadedAsync();
        // The day opened from the first row must show that row's date.
        Assert.Equal(records.Items[0].Model.Date, day.Attendance.Model.Date);

        // The second step comes while the first step's day is still loading.
        day.NextDateCommand.Execute(null);
        // Both steps run without awaiting each other; the test expects both to count.
        day.NextDateCommand.Execute(null);
        // Waits on the refresh now running before reading the shown day.
        await day.RefreshCommand.ExecutionTask;
        // Two steps of one day each: the first row's date plus two days.
        Assert.Equal(records.Items[0].Model.Date.AddDays(2), day.Attendance.Model.Date);
    }

    static async Task<(WorkshiftsViewModel, WorkshiftDetailsViewModel)> OpenShift(ServerSession manager)
    {
        var shifts = new WorkshiftsViewModel(manager.Employees, manager.Attendance, new UserManager(manager.Auth));
        await shifts.OnLoadedAsync();
        // Opens the first shift row that belongs to emp-2.
        var details = new WorkshiftDetailsViewModel(manager.Attendance) { NavigationData = shifts.Items.First(d => d.Model.Employee.Id == "emp-2") };
        await details.OnLoadedAsync();
        FormsTests.Alerts.Attach(details);
        return (shifts, details);
    }

    [Fact]
    public async Task The_team_shifts_show_and_a_changed_shift_shows_its_new_name()
    {
        var (server, manager, _) = await Start();
        await using var __ = server;
        var (shifts, details) = await OpenShift(manager);
        // Expects one row per team member per day of the current month: two members and 31 days
        // give 62.
        Assert.Equal(2 * DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month), shifts.Items.Result.TotalResultsCount);

        // Picks a shift whose name differs from the original so the change is visible;
        // Name?.English tolerates a null name.
        details.WorkshiftTypeWrapper = details.WorkShifts.First(t => t.Name != details.Original.Model.Name?.English);
        await details.SubmitCommand.ExecuteAsync(null);

        await shifts.OnLoadedAsync();
        // After reload, emp-2's row on the changed date must carry the picked shift's name.
        Assert.Equal(details.WorkshiftTypeWrapper.Name, shifts.Items.Single(d => d.Model.Employee.Id == "emp-2" && d.Model.Date == details.Original.Model.Date).Model.Name.English);
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public async Task A_shift_change_needs_a_shift_unless_it_sets_a_day_off(bool dayOff, bool sent)
    {
        var (server, manager, _) = await Start();
        await using var __ = server;
        var (_, details) = await OpenShift(manager);
        // No shift is picked in OpenShift, so only the day off flag decides whether submit may go
        // ahead.
        details.IsDayOff = dayOff;

        await details.SubmitCommand.ExecuteAsync(null);

        Assert.Equal(sent, details.IsSuccess);
        Assert.Equal(sent ? null : AppResources.Validation_Required, details.ErrorMessage);
        // ShiftChanges in the server's store counts what arrived: one when sent, none when
        // refused.
        Assert.Equal(sent, server.Store.ShiftChanges.Count == 1);
    }

    [Theory]
    [InlineData(RequestModelTriggerType.Approve, "Approved")]
    [InlineData(RequestModelTriggerType.Reject, "Rejected")]
    public async Task A_pending_decision_opened_from_the_managers_list_takes_the_picked_action(RequestModelTriggerType action, string status)
    {
        var (server, manager, _) = await Start();
        await using var __ = server;
        var pending = new PendingDecisionViewModel(manager.Employees);
        await pending.OnLoadedAsync();
        // Count before acting, so one fewer is expected afterwards.
        var count = pending.Items.Count;
        var details = new DecisionDetailsViewModel(manager.Decisions) { NavigationData = pending.Items[0], Note = "seen" };
        await details.OnLoadedAsync();
        FormsTests.Alerts.Attach(details);
        details.ActiveTrigger = details.Item.Triggers.Single(t => t.Type == action);

        await details.SubmitCommand.ExecuteAsync(null);

        Assert.Equal(status, details.Item.Model.StatusText.English);
        // The note given by the manager must reach emp-2 as an unread notification.
        Assert.Contains(server.Store.Unread("emp-2"), n => n.Description.English == "seen");
        await pending.OnLoadedAsync();
        Assert.Equal(count - 1, pending.Items.Count);
    }

    [Theory]
    [InlineData("omar", true)]
    [InlineData(null, false)]
    public async Task A_loan_is_filed_for_the_picked_employee_and_none_without_one(string employee, bool filed)
    {
        var (server, manager, omar) = await Start();
        await using var __ = server;
        var vm = new AssignLoanViewModel(manager.Ess, manager.Employees) { StartDate = new DateTimeOffset(2027, 1, 1, 0, 0, 0, TimeSpan.Zero), NumberOfMonths = 10, Amount = 5000, Note = "car" };
        FormsTests.Alerts.Attach(vm);
        // A null data row leaves no employee picked.
        if (employee != null)
        {
            await vm.SearchEmployeeCommand.ExecuteAsync(employee);
            vm.AssignedEmployeeWrapper = Assert.Single(vm.Employees);
        }

        await vm.SubmitCommand.ExecuteAsync(null);

        // With no employee the message is the English "Employee" label and the required text; with
        // one there is no error.
        Assert.Equal(filed ? null : $"Employee: {AppResources.Validation_Required}", vm.ErrorMessage);
        // Read from the employee's own session: one request when filed, none otherwise.
        Assert.Equal(filed ? 1 : 0, (await omar.Employees.SearchRequests(new SearchModel())).Results.Length);
    }

    [Fact]
    public async Task The_request_catalogue_opens_the_assign_form_of_each_service_the_server_offers()
    {
        var (server, manager, _) = await Start();
        await using var __ = server;
        // A fresh MemoryCache and the manager's token give the catalogue no cached tiles from
        // other tests.
        var catalogue = new AssignRequestViewModel(manager.Ess, new MemoryCache(new MemoryCacheOptions()), manager.Token);
        // Records the routes the catalogue navigates to.
        var routes = ShellTests.Navigate(catalogue);
        await catalogue.OnLoadedAsync();

        foreach (var tile in catalogue.Items)
            await catalogue.GoToServiceCommand.ExecuteAsync(tile.Model);

        // Opening every tile must record 18 routes, among them the three assign pages below.
        Assert.Equal(18, routes.Count);
        Assert.Contains(PageUrls.ASSIGN_LOAN, routes);
        Assert.Contains(PageUrls.ASSIGN_MISSING_PUNCH, routes);
        Assert.Contains(PageUrls.Assign_WORK_SHIFT, routes);
        // The "IT support" tile must not be offered as an assign service.
        Assert.DoesNotContain(catalogue.Items, i => i.Model.ResKey == "IT support");
    }
}
