/*
 * Drives each employee self-service form view model against StandInServer and checks what happens
 * on submit. Fill maps a form name to a new view model with its typed fields set, and the Pick
 * overloads run OnLoadedAsync before the choose step so pick lists exist before an item is taken
 * from them. Submit runs the view model's SubmitCommand through reflection, and Alerts swaps in a
 * proxy navigation service that records shown alerts; ManagerTests and the assign tests reuse it.
 * Tests then read requests back through employee and manager sessions.
 */
using System.Globalization;
using System.Reflection;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using Microsoft.Extensions.Logging.Abstractions;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class FormsTests
{
    /// <summary>
    /// One empty SearchModel passed to every request search in this class.
    /// </summary>
    static readonly SearchModel All = new();
    /// <summary>
    /// The base day for every form's dates; the hijri test expects the Leave dates to be this day
    /// and the next.
    /// </summary>
    static readonly DateTimeOffset Day = new(2027, 3, 10, 0, 0, 0, TimeSpan.Zero);

    /// <summary>Each self-service form, filled as its page fills it: pick lists are loaded, then chosen from.</summary>
    static Task<BaseViewModel> Fill(string form, ServerSession s) => form switch
    {
        "Leave" => Pick(new LeaveViewModel(s.Leave, s.Employees) { StartDate = Day, EndDate = Day.AddDays(1), Note = "family", IsRequestAdvancedSalary = true }, vm => vm.SelectedLeaveType = vm.LeaveTypes[0]),
        "Loan" => Pick(new LoanViewModel(s.Ess) { StartDate = Day, NumberOfMonths = 10, Amount = 5000, Note = "car" }),
        "SalaryLetter" => Pick(new SalaryLetterViewModel(s.Ess, null) { ToArabic = "البنك", ToEnglish = "Bank", InEnglish = true, Justiciation = "loan" }),
        "FixationSalary" => Pick(new FixationSalaryViewModel(s.Ess) { Notes = "fix" }),
        "BenefitDisbursement" => Pick(new BenefitDisbursementViewModel(s.Ess) { Note = "school" }, vm => vm.SelectedBenefit = vm.Benefits[0]),
        "MissingPunch" => Pick(new MissingPunchViewModel(s.Ess) { Date = Day, Time = TimeSpan.FromHours(8), Note = "forgot" }, vm => vm.SelectedPunchEvent = vm.PunchEventTypes[0]),
        "OutOfOffice" => Pick(new OutOfOfficeViewModel(s.Ess) { Date = Day, From = TimeSpan.FromHours(9), To = TimeSpan.FromHours(11), Description = "bank" }),
        "Overtime" => Pick(new OvertimeViewModel(s.Ess) { Date = Day, From = TimeSpan.FromHours(17), To = TimeSpan.FromHours(19), Description = "release" }),
        "Perdiem" => Pick(new PerdiemViewModel(s.Ess) { From = Day, To = Day.AddDays(3), Note = "fair" }, vm => vm.SelectedCountry = vm.Countries[^1]),
        "Course" => Pick(new CourseViewModel(s.Ess) { Title = "C#", Justification = "team", Description = "5 days", From = Day, To = Day.AddDays(5) }, vm => vm.CountryWrapper = vm.Countries[0]),
        "Grievance" => Pick(new GrievanceViewModel(s.Ess) { Subject = "noise", Description = "open office" }, vm => vm.SelectedGrievanceDestination = vm.GrievanceDestinations[0]),
        "Excuse" => Pick(new ExcuseViewModel(s.Ess, NullLogger<ExcuseViewModel>.Instance) { Date = Day, From = TimeSpan.FromHours(9), To = TimeSpan.FromHours(10), Description = "doctor" }, vm => vm.SelectedExcuseType = vm.ExcuseTypes[1]),
        "Resignation" => Pick(new ResignationViewModel(s.Ess) { Date = Day, Note = "moving" }),
        "Purchase" => Pick(new PurchaseViewModel(s.Ess) { Date = Day, PurchaseReason = "toner", Amount = 120 }, async vm => vm.Attachment = await Invoice()),
        "TravelTicket" => Pick(new TravelTicketViewModel(s.Ess) { DepartureDate = Day, DepartureTime = TimeSpan.FromHours(7), Note = "visit", IncludeDependants = true }, async vm =>
        {
            // Each airport search must leave exactly one result, which becomes the selected
            // airport.
            await vm.SearchDepartureCommand.ExecuteAsync("riyadh");
            await vm.SearchArrivalCommand.ExecuteAsync("cairo");
            (vm.DepartureAirport, vm.ArrivaleAirport) = (Assert.Single(vm.DepartureAirports), Assert.Single(vm.ArrivalAirports));
            // No wait precedes this loop, so Dependants must already be filled once OnLoadedAsync
            // has run; checking all makes Stored expect both dependants.
            foreach (var dependant in vm.Dependants) dependant.IsChecked = true;
        }),
        "ChangeOffDay" => Pick(new ChangeOffDayViewModel(s.Ess, s.Attendance) { DayOff = Day, WorkDay = Day.AddDays(2), Note = "swap" }, vm => vm.WorkshiftTypeWrapper = vm.WorkShifts[0]),
        "RemoteWork" => Pick(new RemoteWorkViewModel(s.Ess) { Date = Day, Note = "home" }),
        _ => throw new ArgumentException(form),
    };

    /// <summary>
    /// Wraps the optional action in a completed task, so a form with nothing to choose passes null
    /// and is only loaded. Non-async lambdas bind here, async lambdas to the Func overload.
    /// </summary>
    static Task<BaseViewModel> Pick<T>(T vm, Action<T> choose = null) where T : BaseViewModel => Pick(vm, v => { choose?.Invoke(v); return Task.CompletedTask; });

    static async Task<BaseViewModel> Pick<T>(T vm, Func<T, Task> choose) where T : BaseViewModel
    {
        // Loading must come first: the choose steps index LeaveTypes, Benefits, Countries and the
        // like, which are filled by OnLoadedAsync.
        await vm.OnLoadedAsync();
        await choose(vm);
        return vm;
    }

    /// <summary>An invoice file as the file picker gives it.</summary>
    public static async Task<Windows.Storage.StorageFile> Invoice()
    {
        // A new Guid in the name keeps files from parallel tests apart.
        var path = Path.Combine(Path.GetTempPath(), $"invoice-{Guid.NewGuid():N}.txt");
        await File.WriteAllTextAsync(path, "toner 120");
        // Wraps the written file as a StorageFile, the type the picker returns; Stored later
        // compares its Name with the stored Attachment.
        return await Windows.Storage.StorageFile.GetFileFromPathAsync(path);
    }

    /// <summary>What the server must have stored of the values a form asks for, beyond its type.</summary>
    static Dictionary<string, string> Stored(string form, BaseViewModel vm) => form switch
    {
        "Leave" => new() { ["Note"] = "family", ["IsRequestAdvancedSalary"] = "True" },
        "Purchase" => new() { ["Attachment"] = ((PurchaseViewModel)vm).Attachment.Name },
        "TravelTicket" => new() { ["SelectedDependants"] = "dep-2-1, dep-2-2" },
        _ => [],
    };

    /// <summary>
    /// Feeds the MemberData theory; each name must match a Fill case, or Fill throws
    /// ArgumentException.
    /// </summary>
    public static TheoryData<string> Forms => ["Leave", "Loan", "SalaryLetter", "FixationSalary", "BenefitDisbursement", "MissingPunch", "OutOfOffice", "Overtime",
        "Perdiem", "Course", "Grievance", "Excuse", "Resignation", "Purchase", "TravelTicket", "ChangeOffDay", "RemoteWork"];

    [Theory]
    [MemberData(nameof(Forms))]
    public async Task A_sent_form_shows_in_my_requests_and_in_the_managers_pending_list(string form)
    {
        // A new server per test gives an empty store, so Assert.Single below sees only this form's
        // request.
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = await Fill(form, employee);
        // Attached after Fill, so only alerts raised from here on, during submit, are recorded.
        var alerts = Alerts.Attach(vm);

        await Submit(vm);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        // One submit must file exactly one request.
        var filed = Assert.Single((await employee.Employees.SearchRequests(All)).Results);
        // For forms whose Stored entry is empty, only the request itself and the manager's list
        // are checked.
        foreach (var (name, value) in Stored(form, vm))
            Assert.Equal(value, filed.Items.GetValueOrDefault(name));
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        // The manager's pending list must hold the same Id, so the filed request reaches the
        // manager.
        Assert.Contains((await manager.Employees.SearchPendingRequests(All)).Results, r => r.Id == filed.Id);
    }

    [Fact]
    public async Task A_leave_sent_from_a_device_with_a_hijri_calendar_keeps_its_dates()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = await Fill("Leave", employee);
        Alerts.Attach(vm);
        // The culture changes after Fill and before Submit, so only the submit path runs under
        // ar-SA, whose default calendar in .NET is Hijri (Umm al-Qura).
        CultureInfo.CurrentCulture = new CultureInfo("ar-SA");

        await Submit(vm);

        var filed = Assert.Single((await employee.Employees.SearchRequests(All)).Results);
        // Stored strings are parsed with the invariant culture and compared with the Gregorian
        // days, so dates written in the Hijri calendar would fail to parse or differ.
        Assert.Equal([Day.Date, Day.Date.AddDays(1)], new[] { "StartDate", "EndDate" }.Select(d => DateTime.Parse(filed.Items[d], CultureInfo.InvariantCulture)));
    }

    [Fact]
    public async Task A_sent_leave_clears_its_advance_salary_choice_on_screen()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = (LeaveViewModel)await Fill("Leave", await SignIn(server.BaseUrl, Employee, EmployeePassword));
        Alerts.Attach(vm);
        var raised = new List<string>();
        // Records the name of every property change raised from here on, which is during submit.
        vm.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

        await Submit(vm);

        Assert.Contains(nameof(vm.IsRequestAdvancedSalary), raised);
        // After a successful submit the change for IsRequestAdvancedSalary must be raised and the
        // option hidden.
        Assert.False(vm.ShowRequestAdvancedSalary);
    }

    [Theory]
    [InlineData("Loan", nameof(AppResources.Notes))]
    [InlineData("TravelTicket", nameof(AppResources.ReturnDate))]
    public async Task An_empty_required_field_is_refused_with_its_message_and_nothing_is_sent(string form, string field)
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = await Fill(form, employee);
        // An empty string, not null, must count as a missing Notes field.
        if (vm is LoanViewModel loan) loan.Note = "";
        // A round trip asks for its return date.
        if (vm is TravelTicketViewModel ticket) ticket.IsRoundTrip = true;
        var alerts = Alerts.Attach(vm);

        await Submit(vm);

        // Same message shape as in the assign tests: label, ": ", then the required text.
        Assert.Equal($"{AppResources.ResourceManager.GetString(field)}: {AppResources.Validation_Required}", vm.ErrorMessage);
        Assert.Empty(alerts);
        // No request filed means validation refused it on the device.
        Assert.Empty((await employee.Employees.SearchRequests(All)).Results);
    }

    [Fact]
    public async Task Overtime_ending_before_it_starts_is_refused()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = (OvertimeViewModel)await Fill("Overtime", employee);
        // 16:00 is before the 17:00 start; the error must appear on setting To, before any submit.
        vm.To = TimeSpan.FromHours(16);
        Assert.Equal(AppResources.Validation_TimeSpanGreaterThanFrom, vm.ErrorMessage);

        await Submit(vm);

        // After submit the bad end time is cleared and nothing is filed.
        Assert.Null(vm.To);
        Assert.Empty((await employee.Employees.SearchRequests(All)).Results);
    }

    [Theory]
    [InlineData("Leave", "The end date is before the start date")]
    [InlineData("Excuse", "Only 4 excuse hours are left this month")]
    public async Task The_servers_refusal_is_shown_and_nothing_is_filed(string form, string refusal)
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = await Fill(form, employee);
        // End two days before start; the expected alert is the server's text, so the client sends
        // this and the server refuses it.
        if (vm is LeaveViewModel leave) leave.EndDate = Day.AddDays(-2);
        // 09:00 to 14:00 is five hours, one more than the four the server reports left.
        if (vm is ExcuseViewModel excuse) excuse.To = TimeSpan.FromHours(14);
        var alerts = Alerts.Attach(vm);

        await Submit(vm);

        // The refusal must be the only alert, shown word for word.
        Assert.Equal([refusal], alerts);
        Assert.Empty((await employee.Employees.SearchRequests(All)).Results);
    }

    /// <summary>
    /// Finds SubmitCommand by name on the runtime type, as File does in the assign tests.
    /// </summary>
    static Task Submit(BaseViewModel vm) => ((IAsyncRelayCommand)vm.GetType().GetProperty("SubmitCommand").GetValue(vm)).ExecuteAsync(null);

    /// <summary>Stands in for the shell's navigation: records the alerts a view model shows.</summary>
    public class Alerts : DispatchProxy
    {
        /// <summary>
        /// Each Attach makes a new proxy with its own list, so alerts from different view models
        /// never mix.
        /// </summary>
        readonly List<string> _shown = new();

        public static List<string> Attach(BaseViewModel vm)
        {
            // DispatchProxy.Create returns an INavigationService whose every call goes to Invoke.
            var navigation = Create<INavigationService, Alerts>();
            // Replaces BaseViewModel's private _navService through reflection with a Lazy wrapping
            // the proxy; this depends on that field's exact name and type.
            typeof(BaseViewModel).GetField("_navService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, new Lazy<INavigationService>(navigation));
            // Create returns the interface type, so the cast goes through object to reach the
            // Alerts instance and its list.
            return ((Alerts)(object)navigation)._shown;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Only ShowAlert's first argument, the message, is recorded; other navigation calls do
            // nothing.
            if (method.Name == nameof(INavigationService.ShowAlert)) _shown.Add((string)args[0]);
            // Every call returns a completed Task, so awaited navigation finishes at once.
            return Task.CompletedTask;
        }
    }
}
