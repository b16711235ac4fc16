using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.AspNetCore.SignalR.Client;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class ServerTests
{
    static readonly SearchModel All = new();

    [Fact]
    public async Task Sign_in_gives_a_token_the_services_send_and_a_wrong_password_is_refused()
    {
        await using var server = await StandInServer.StartAsync(0);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        Assert.True(manager.Token.IsValid);
        Assert.True(manager.Token.IsUserManager());
        Assert.Equal(1, (await manager.Employees.GetPendingOperations()).PendingDecisions);

        var refused = await Assert.ThrowsAsync<BusinessException>(() => new ServerSession(server.BaseUrl).Auth.Login(Employee, "wrong"));
        Assert.Equal("The email or password is incorrect", refused.Message);
        await Assert.ThrowsAsync<UnAuthorizedException>(() => new ServerSession(server.BaseUrl).Employees.GetPendingOperations());
    }

    [Fact]
    public async Task Sign_in_with_sms_verification_needs_the_right_code()
    {
        await using var server = await StandInServer.StartAsync(0);
        var session = new ServerSession(server.BaseUrl);
        var first = await session.Auth.Login("nadia.otp@example.com", "Otp#2026");
        Assert.True(first.IsSmsVerificationRequired);
        Assert.Null(first.Token);

        await Assert.ThrowsAsync<BusinessException>(() => session.Auth.VerifyOtp(first.OtpId, "0000"));
        await session.Token.UpdateToken(await session.Auth.VerifyOtp(first.OtpId, "4321"));
        Assert.True(session.Token.IsValid);
        Assert.False(session.Token.IsUserManager());
    }

    [Fact]
    public async Task A_request_filed_by_an_employee_and_approved_by_the_manager_changes_status_and_notifies_the_employee()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var notified = new TaskCompletionSource<NotificationModel>();
        await using var hub = new HubConnectionBuilder()
            .WithUrl(server.BaseUrl + "/hubs/notifications", o => o.AccessTokenProvider = () => Task.FromResult(employee.Token.Value)).Build();
        hub.On<NotificationModel>("Notify", n => notified.TrySetResult(n));
        await hub.StartAsync();

        await employee.Ess.RequestLoan(new LoanModel { Amount = 5000, NumberOfMonths = 10, StartDate = new DateTime(2027, 1, 1) });
        var filed = Assert.Single((await employee.Employees.SearchRequests(All)).Results);
        Assert.Equal(RequestModelStatus.Pending, filed.Status);
        Assert.Equal(filed.Id, Assert.Single((await manager.Employees.SearchPendingRequests(All)).Results).Id);

        var approved = await manager.Requests.Fire(new RequestTriggerModel { RequestId = filed.Id, Type = RequestModelTriggerType.Approve });
        Assert.Equal(RequestModelStatus.Approved, approved.Status);
        Assert.Empty((await manager.Employees.SearchPendingRequests(All)).Results);
        Assert.Equal(RequestModelStatus.Approved, (await employee.Requests.GetById(filed.Id, "")).Status);
        Assert.Equal(filed.Id, (await notified.Task.WaitAsync(TimeSpan.FromSeconds(10))).ItemId);
    }

    [Fact]
    public async Task The_hub_sends_the_manager_the_unread_request_notice_on_connect_and_removes_it_once_acted_on()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        await employee.Ess.RequestRemoteWork(new RemoteWorkRequestModel { Date = new DateTime(2027, 1, 4) });
        var initial = new TaskCompletionSource<NotificationModel[]>();
        var removed = new TaskCompletionSource<string>();
        await using var hub = new HubConnectionBuilder()
            .WithUrl(server.BaseUrl + "/hubs/notifications", o => o.AccessTokenProvider = () => Task.FromResult(manager.Token.Value)).Build();
        hub.On<NotificationModel[]>("SendInitNotofications", n => initial.TrySetResult(n));
        hub.On<string>("RemoveNotification", id => removed.TrySetResult(id));
        await hub.StartAsync();

        var notice = Assert.Single(await initial.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        await manager.Requests.Fire(new RequestTriggerModel { RequestId = notice.ItemId, Type = RequestModelTriggerType.Reject });
        Assert.Equal(notice.Id, await removed.Task.WaitAsync(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public async Task An_employee_cannot_approve_their_own_request_but_can_cancel_it()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        await employee.Ess.RequestSalaryLetter(new SalaryLetterModel { DirectedTo = "Bank" });
        var filed = Assert.Single((await employee.Employees.SearchRequests(All)).Results);

        await Assert.ThrowsAsync<BusinessException>(() => employee.Requests.Fire(new RequestTriggerModel { RequestId = filed.Id, Type = RequestModelTriggerType.Approve }));
        var cancelled = await employee.Requests.Fire(new RequestTriggerModel { RequestId = filed.Id, Type = RequestModelTriggerType.Cancel });
        Assert.Equal(RequestModelStatus.Cancelled, cancelled.Status);
    }

    [Fact]
    public async Task A_required_field_left_empty_is_refused_with_its_name()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var refused = await Assert.ThrowsAsync<BusinessException>(() => employee.Ess.RequestLoan(new LoanModel { Amount = 5000 }));
        Assert.Contains("NumberOfMonths", refused.Errors.Keys);
        Assert.Empty((await employee.Employees.SearchRequests(All)).Results);
    }

    [Fact]
    public async Task Leave_applied_for_is_listed_and_taken_from_the_balance()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var leave = new LeaveRequestModel { LeaveTypeId = "annual", StartDate = new DateTime(2027, 3, 1), EndDate = new DateTime(2027, 3, 7) };
        var before = await employee.Leave.GetBalance("annual");
        var days = await employee.Leave.GetDaysCount(leave);
        Assert.Equal(5, days.ActualDaysCount);

        await employee.Leave.Apply(leave);
        Assert.Equal(LeaveStatus.Pending, Assert.Single((await employee.Employees.SearchLeaves(All)).Results).Status);
        Assert.Equal(before.Balance - 5, (await employee.Leave.GetBalance("annual")).Balance);
        await Assert.ThrowsAsync<BusinessException>(() => employee.Leave.Apply(leave));
    }

    [Fact]
    public async Task A_punch_at_a_work_location_shows_in_the_records_and_one_far_away_is_refused()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var punch = await employee.Attendance.Punch(new PunchModel { Event = PunchEvent.CheckIn, Latitude = 24.7137, Longitude = 46.6754, DeviceId = "test" });

        var record = Assert.Single((await employee.Attendance.SearchFingerprints(new FingerprintsSearchModel())).Results);
        Assert.Equal((punch.Id, 24.7137, 46.6754), (record.Id, record.Latitude, record.Longitude));
        Assert.Equal(record.Date, (await employee.Attendance.GetById("emp-2", DateTime.Today)).FirstCheckIn);
        await Assert.ThrowsAsync<BusinessException>(() => employee.Attendance.Punch(new PunchModel { Latitude = 24.0, Longitude = 46.0 }));
    }
}
