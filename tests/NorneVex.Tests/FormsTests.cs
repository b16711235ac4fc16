using System.Reflection;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class FormsTests
{
    static readonly SearchModel All = new();
    static readonly DateTimeOffset Day = new(2027, 3, 10, 0, 0, 0, TimeSpan.Zero);

    /// <summary>Each self-service form, filled as its page fills it.</summary>
    static BaseViewModel Fill(string form, ServerSession s) => form switch
    {
        "Loan" => new LoanViewModel(s.Ess) { StartDate = Day, NumberOfMonths = 10, Amount = 5000, Note = "car" },
        "SalaryLetter" => new SalaryLetterViewModel(s.Ess, null) { ToArabic = "البنك", ToEnglish = "Bank", InEnglish = true, Justiciation = "loan" },
        "FixationSalary" => new FixationSalaryViewModel(s.Ess) { Notes = "fix" },
        "Resignation" => new ResignationViewModel(s.Ess) { Date = Day, Note = "moving" },
        "OutOfOffice" => new OutOfOfficeViewModel(s.Ess) { Date = Day, From = TimeSpan.FromHours(9), To = TimeSpan.FromHours(11), Description = "bank" },
        "Overtime" => new OvertimeViewModel(s.Ess) { Date = Day, From = TimeSpan.FromHours(17), To = TimeSpan.FromHours(19), Description = "release" },
        "Purchase" => new PurchaseViewModel(s.Ess) { Date = Day, PurchaseReason = "toner", Amount = 120 },
        "RemoteWork" => new RemoteWorkViewModel(s.Ess) { Date = Day, Note = "home" },
        _ => throw new ArgumentException(form),
    };

    public static TheoryData<string> Forms => ["Loan", "SalaryLetter", "FixationSalary", "Resignation", "OutOfOffice", "Overtime", "Purchase", "RemoteWork"];

    [Theory]
    [MemberData(nameof(Forms))]
    public async Task A_sent_form_shows_in_my_requests_and_in_the_managers_pending_list(string form)
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = Fill(form, employee);
        var alerts = Alerts.Attach(vm);

        await Submit(vm);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        var filed = Assert.Single((await employee.Employees.SearchRequests(All)).Results);
        var manager = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        Assert.Contains((await manager.Employees.SearchPendingRequests(All)).Results, r => r.Id == filed.Id);
    }

    [Fact]
    public async Task An_empty_required_field_is_refused_with_its_message_and_nothing_is_sent()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = (LoanViewModel)Fill("Loan", employee);
        vm.Note = "";
        var alerts = Alerts.Attach(vm);

        await Submit(vm);

        Assert.Equal(AppResources.Validation_Required, vm.ErrorMessage);
        Assert.Empty(alerts);
        Assert.Empty((await employee.Employees.SearchRequests(All)).Results);
    }

    [Fact]
    public async Task Overtime_ending_before_it_starts_is_refused()
    {
        await using var server = await StandInServer.StartAsync(0);
        var employee = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = (OvertimeViewModel)Fill("Overtime", employee);
        vm.To = TimeSpan.FromHours(16);
        Assert.Equal(AppResources.Validation_TimeSpanGreaterThanFrom, vm.ErrorMessage);

        await Submit(vm);

        Assert.Null(vm.To);
        Assert.Empty((await employee.Employees.SearchRequests(All)).Results);
    }

    static Task Submit(BaseViewModel vm) => ((IAsyncRelayCommand)vm.GetType().GetProperty("SubmitCommand").GetValue(vm)).ExecuteAsync(null);

    /// <summary>Stands in for the shell's navigation: records the alerts a view model shows.</summary>
    public class Alerts : DispatchProxy
    {
        readonly List<string> _shown = new();

        public static List<string> Attach(BaseViewModel vm)
        {
            var navigation = Create<INavigationService, Alerts>();
            typeof(BaseViewModel).GetField("_navService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, new Lazy<INavigationService>(navigation));
            return ((Alerts)(object)navigation)._shown;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (method.Name == nameof(INavigationService.ShowAlert)) _shown.Add((string)args[0]);
            return Task.CompletedTask;
        }
    }
}
