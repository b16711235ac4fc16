/*
 * Exercises the employee's own record lists (requests, payslips, leave, decisions, violations and
 * memos) through their collections and view models against an in-process server, with each test
 * signing in afresh. Collections are filled by running RefreshCommand and view models by
 * OnLoadedAsync. The tests then check items, order, paging and the empty and error flags. Records
 * the tests do not file themselves, such as payslips, decisions and memos, come from the server's
 * own data.
 */
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Models;
using NorneVex.Models.Collections;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using Microsoft.Extensions.Logging.Abstractions;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>My records (R1-R6) through their collections and view models against the server stand-in.</summary>
public class RecordsTests
{
    /// <summary>
    /// Set once before the first test in this class runs; the static field is process-wide, so it
    /// stays true for everything run afterwards.
    /// </summary>
    static RecordsTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>
    /// Files a loan through self service with the session's token; each call adds one pending
    /// request.
    /// </summary>
    static Task FileLoan(ServerSession who) => who.Ess.RequestLoan(new LoanModel { Amount = 5000, NumberOfMonths = 10, StartDate = new DateTime(2027, 1, 1) });

    [Fact]
    public async Task A_request_filed_through_ess_appears_in_my_requests_with_its_status()
    {
        await using var server = await StandInServer.StartAsync(0);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        await FileLoan(omar);

        var requests = new EmployeeRequestCollection(omar.Employees, null);
        // Nothing is listed until RefreshCommand has run.
        await requests.RefreshCommand.ExecuteAsync(null);

        // Assert.Single fails unless the one filed loan is the only request listed.
        Assert.Equal("Pending", Assert.Single(requests).Model.StatusText.English);
        Assert.False(requests.HasNoItem);
    }

    [Fact]
    public async Task My_requests_load_the_next_page_until_the_last()
    {
        await using var server = await StandInServer.StartAsync(0);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        // Twenty-one requests is one more than the first page holds.
        for (var i = 0; i < 21; i++) await FileLoan(omar);

        var requests = new EmployeeRequestCollection(omar.Employees, null);
        await requests.RefreshCommand.ExecuteAsync(null);
        // Refresh loads one page: 20 of the 21 requests, which leaves HasMoreItems true.
        Assert.Equal(20, requests.Count);
        Assert.True(requests.HasMoreItems);

        // The next page holds the remaining one (21 minus 20). HasMoreItems then turns false, and
        // a further call adds nothing.
        Assert.Equal(1u, (await requests.LoadMoreItemsAsync(20)).Count);
        Assert.False(requests.HasMoreItems);
        Assert.Equal(0u, (await requests.LoadMoreItemsAsync(20)).Count);
    }

    [Fact]
    public async Task My_payslips_list_newest_first_and_open_with_their_totals()
    {
        await using var server = await StandInServer.StartAsync(0);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);

        var payslips = new PayslipCollection(omar.Employees, null);
        await payslips.RefreshCommand.ExecuteAsync(null);
        Assert.Equal(["November 2026", "October 2026"], payslips.Select(p => p.PayslipDescription));

        // The details page opens from the list item passed as NavigationData, as navigation would
        // pass it.
        var details = new PayslipDetailsViewModel { NavigationData = payslips[0] };
        await details.OnLoadedAsync();
        Assert.Equal(9850m, details.Payslip.Model.NetPay);
        Assert.Equal(2, details.SalaryItems.Count());
    }

    [Theory]
    [InlineData("october", false)]
    [InlineData("march", true)]
    public async Task A_payslip_search_keeps_the_matching_months_and_no_match_shows_the_empty_state(string search, bool empty)
    {
        await using var server = await StandInServer.StartAsync(0);
        // The search string is set before the refresh, so the first load is already filtered.
        var payslips = new PayslipCollection((await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees, null) { SearchString = search };

        await payslips.RefreshCommand.ExecuteAsync(null);

        // "october" matches one month and "march" matches none, which also raises HasNoItem.
        Assert.Equal(empty ? 0 : 1, payslips.Count);
        Assert.Equal(empty, payslips.HasNoItem);
    }

    [Fact]
    public async Task A_leave_applied_for_shows_in_my_leave_history_with_its_status()
    {
        await using var server = await StandInServer.StartAsync(0);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        // Apply files the leave on the server, and the history page reads it back.
        await omar.Leave.Apply(new LeaveRequestModel { LeaveTypeId = "annual", StartDate = new DateTime(2027, 3, 1), EndDate = new DateTime(2027, 3, 7) });

        var history = new EmployeeLeaveViewModel(omar.Employees);
        await history.OnLoadedAsync();

        var leave = Assert.Single(history.Leaves).Model;
        Assert.Equal(("Annual leave", LeaveStatus.Pending), (leave.LeaveType.English, leave.Status));
    }

    [Fact]
    public async Task Decisions_about_me_list_newest_first_and_open_by_id_and_type()
    {
        await using var server = await StandInServer.StartAsync(0);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);

        var decisions = new EmployeeDecisionCollection(omar.Employees, null);
        await decisions.RefreshCommand.ExecuteAsync(null);
        Assert.Equal(["D-0001", "D-0002"], decisions.Select(d => d.Model.Number));

        // Index 1 is the second decision in the list, which is opened by its id and type.
        var details = new DecisionDetailsViewModel(omar.Decisions) { NavigationData = decisions[1] };
        await details.OnLoadedAsync();
        Assert.True(details.IsSuccess);
        // The "To" field is read back from the server, and this decision offers no actions.
        Assert.Equal("Human resources", details.Item.Items.Single(i => i.Label == "To").Text);
        Assert.False(details.Item.HasTriggers);
    }

    [Theory]
    [InlineData("", 1)]
    [InlineData("theft", 0)]
    public async Task My_violations_refresh_from_the_server_and_none_found_shows_the_empty_state(string search, int count)
    {
        await using var server = await StandInServer.StartAsync(0);
        var omar = await SignIn(server.BaseUrl, Employee, EmployeePassword);

        var violations = new EmployeeViolationsViewModel(omar.Employees, null, NullLogger<EmployeeViolationsViewModel>.Instance);
        // The search is set on the collection before loading, so the load is filtered by it.
        violations.Items.SearchString = search;
        await violations.OnLoadedAsync();

        Assert.Equal(count, violations.Items.Count);
        // An empty result sets IsEmpty but is not an error; HasError stays false in both cases.
        Assert.Equal(count == 0, violations.IsEmpty);
        Assert.False(violations.HasError);
    }

    [Fact]
    public async Task A_memo_acknowledged_in_its_details_stays_read_in_my_memos()
    {
        await using var server = await StandInServer.StartAsync(0);
        var memos = new EmployeeMemoesViewModel((await SignIn(server.BaseUrl, Employee, EmployeePassword)).Memos, null);
        await memos.OnLoadedAsync();
        Assert.Equal(["memo-2", "memo-1"], memos.Memoes.Select(m => m.Model.Id));

        // The list and the details page use separate sessions of the same user, so the read flag
        // can only agree after reloading if acknowledging reached the server.
        var details = new MemoDetailsViewModel((await SignIn(server.BaseUrl, Employee, EmployeePassword)).Memos) { NavigationData = memos.Memoes[0] };
        await details.OnLoadedAsync();
        Assert.False(details.Memo.Model.IsRead);
        await details.AcknowledgeCommand.ExecuteAsync(null);
        Assert.True(details.Memo.Model.IsRead);

        await memos.OnLoadedAsync();
        // After reloading, the acknowledged memo, first in the list, is read and the other is
        // still unread.
        Assert.Equal([true, false], memos.Memoes.Select(m => m.Model.IsRead));
    }

    [Fact]
    public async Task A_list_whose_server_cannot_be_reached_shows_the_failure_and_the_empty_state()
    {
        // The session is never signed in and points at an address where the test expects no server
        // to answer.
        var violations = new EmployeeViolationsViewModel(new ServerSession("http://127.0.0.1:9").Employees, null, NullLogger<EmployeeViolationsViewModel>.Instance);

        await violations.OnLoadedAsync();

        Assert.True(violations.HasError);
        Assert.False(string.IsNullOrEmpty(violations.ErrorMessage));
        // The failure leaves the list empty too, so the empty state shows along with the error.
        Assert.True(violations.IsEmpty);
    }
}
