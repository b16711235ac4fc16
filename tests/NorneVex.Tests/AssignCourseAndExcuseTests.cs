using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.ViewModels;
using Stubs.Server;
using Windows.Storage;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>A course and an excuse filed by the manager for an employee.</summary>
public class AssignCourseAndExcuseTests
{
    /// <summary>
    /// Runs once before any test in the class and makes every LocaleString resolve as English.
    /// </summary>
    static AssignCourseAndExcuseTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>
    /// Fixed UTC midnight, so the course spans Day to Day plus two days.
    /// </summary>
    static readonly DateTimeOffset Day = new(2027, 1, 4, 0, 0, 0, TimeSpan.Zero);

    /// <summary>Files the form as the manager (omar and a country searched for and picked); returns it, the alerts shown and omar's requests.</summary>
    static async Task<(BaseViewModel, List<string>, RequestModel[])> File(Action<AssignCourseViewModel> change = null)
    {
        // The server is disposed when File returns, after the employee's requests have been read.
        await using var server = await StandInServer.StartAsync(0);
        var m = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = new AssignCourseViewModel(m.Ess) { Title = "Safety", Justification = "audit", Description = "two days", From = Day, To = Day.AddDays(2) };
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        await vm.SearchCountryCommand.ExecuteAsync("egypt");
        (vm.AssignedEmployeeWrapper, vm.CountryWrapper) = (Assert.Single(vm.Employees), Assert.Single(vm.Countries));
        // The change runs after the picks and before alerts attach and submit, so a test can spoil
        // one field, such as setting To equal to From.
        change?.Invoke(vm);
        // Attached just before submitting, so only alerts raised by the submit are recorded.
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.SubmitCommand.ExecuteAsync(null);
        // A second sign-in as the employee, whose own session reads the requests filed for them.
        return (vm, alerts, (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task A_course_filed_by_the_manager_reaches_the_picked_employee()
    {
        var (_, alerts, omars) = await File();

        Assert.Equal([AppResources.OperationSuccess], alerts);
        Assert.Equal("Course", Assert.Single(omars).RequestTypeText.English);
    }

    [Fact]
    public async Task A_course_ending_when_it_starts_is_refused_and_nothing_is_sent()
    {
        // To equal to From makes a zero-length period, which the form refuses before anything
        // reaches the server.
        var (vm, alerts, omars) = await File(vm => vm.To = Day);

        Assert.EndsWith($"{AppResources.Period_ToMustGreaterThanFrom} {AppResources.From}", vm.ErrorMessage);
        // A refused form shows its error through ErrorMessage rather than as an alert.
        Assert.Empty(alerts);
        Assert.Empty(omars);
    }

    /// <summary>Files an excuse for omar on the day as the manager; returns the view model, the alerts shown and omar's requests.</summary>
    static async Task<(AssignExcuseViewModel, List<string>, RequestModel[])> FileExcuse(TimeSpan to, StorageFile attachment = null)
    {
        await using var server = await StandInServer.StartAsync(0);
        var m = await SignIn(server.BaseUrl, Manager, ManagerPassword);
        var vm = new AssignExcuseViewModel(m.Ess, Microsoft.Extensions.Logging.Abstractions.NullLogger<AssignExcuseViewModel>.Instance)
            { Date = Day, From = TimeSpan.FromHours(9), To = to, Description = "dentist", Attachment = attachment };
        // Loads the form before ExcuseTypes is indexed below.
        await vm.OnLoadedAsync();
        await vm.SearchEmployeeCommand.ExecuteAsync("omar");
        (vm.AssignedEmployeeWrapper, vm.SelectedExcuseType) = (Assert.Single(vm.Employees), vm.ExcuseTypes[0]);
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.SubmitCommand.ExecuteAsync(null);
        return (vm, alerts, (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results);
    }

    [Fact]
    public async Task An_excuse_filed_by_the_manager_reaches_the_picked_employee_with_its_attachment()
    {
        // A fresh GUID in the name keeps runs from sharing one temp file.
        var path = Path.Combine(Path.GetTempPath(), $"note-{Guid.NewGuid():N}.txt");
        await System.IO.File.WriteAllTextAsync(path, "sick note");
        var (_, alerts, omars) = await FileExcuse(TimeSpan.FromHours(10), await StorageFile.GetFileFromPathAsync(path));

        Assert.Equal([AppResources.OperationSuccess], alerts);
        var excuse = Assert.Single(omars);
        Assert.Equal("Excuse", excuse.RequestTypeText.English);
        // The attachment item holds only the file name, not the full temp path.
        Assert.Equal(Path.GetFileName(path), excuse.Items["Attachment"]);
    }

    [Fact]
    public async Task An_excuse_beyond_the_hours_left_is_refused_with_the_servers_message()
    {
        var (vm, alerts, omars) = await FileExcuse(TimeSpan.FromHours(14));

        // The server's refusal text is shown as the only alert, word for word, and no request is
        // stored.
        Assert.Equal(["Only 4 excuse hours are left this month"], alerts);
        Assert.Empty(omars);
    }
}
