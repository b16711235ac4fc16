/*
 * Checks four manager assign forms (travel ticket, work shift, benefit disbursement, day off
 * change) end to end against a freshly started StandInServer. Fill builds the view model for a
 * form name on a manager session, loads its pick lists and picks the one employee the search
 * returns. File then starts the server, signs in as manager, lets a test alter the filled form,
 * attaches an alert recorder and runs SubmitCommand. Finally it signs in as the employee to read
 * back what was filed, so each test can inspect the view model, the alerts and the employee's
 * requests.
 */
using NorneVex.Helpers.Commands;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Models;
using NorneVex.ViewModels;
using Stubs.Server;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

/// <summary>A travel ticket, a work shift, a benefit disbursement and a day off change filed by the manager for an employee.</summary>
public class AssignTicketShiftBenefitAndDayOffTests
{
    /// <summary>
    /// A static constructor runs once per type before first use, so every test here sees
    /// LocaleString in English mode.
    /// </summary>
    static AssignTicketShiftBenefitAndDayOffTests() => LocaleString.IsEnglishFunc = () => true;

    /// <summary>
    /// The work shift runs from this day to six days later, and the day off change uses this day as
    /// the day off and two days later as the work day, so the day off comes first.
    /// </summary>
    static readonly DateTimeOffset Day = new(2027, 1, 4, 0, 0, 0, TimeSpan.Zero);

    /// <summary>The form as the manager fills it: lists are loaded, omar is searched for and picked.</summary>
    static async Task<BaseViewModel> Fill(string form, ServerSession m)
    {
        // For the travel ticket and work shift this one collection is both assigned to the view
        // model and passed to Pick, so search results land in the list Pick asserts on. The other
        // two forms use the view model's own Employees.
        var omar = new EmployeesCollection(m.Employees);
        // Runs the form's employee search with the fixed term and requires exactly one hit;
        // Assert.Single fails the test on zero or several results.
        async Task<Wrappers.EmployeeWrapper> Pick(IAsyncRelayCommand<string> search, EmployeesCollection list)
        {
            await search.ExecuteAsync("omar");
            return Assert.Single(list);
        }
        switch (form)
        {
            case "TravelTicket":
                // Two separate collections, so the departure and arrival searches fill distinct
                // lists, each expected to hold one airport.
                var (from, to) = (new AirportCollection(m.Ess), new AirportCollection(m.Ess));
                var ticket = new AssignTravelTicketViewModel(m.Ess) { Employees = omar, DepartureAirports = from, ArrivalAirports = to, DepartureDate = Day, DepartureTime = TimeSpan.FromHours(7), Note = "visit" };
                await ticket.SearchDepartureCommand.ExecuteAsync("riyadh");
                await ticket.SearchArrivalCommand.ExecuteAsync("cairo");
                (ticket.DepartureAirport, ticket.ArrivaleAirport, ticket.AssignedEmployeeWrapper) = (Assert.Single(from), Assert.Single(to), await Pick(ticket.SearchEmployeeCommand, omar));
                // Waits up to 5000 ms for Dependants to become non-null, because the loop below
                // needs it; SpinUntil returns false on timeout, so the test fails here instead of
                // throwing on null.
                Assert.True(SpinWait.SpinUntil(() => ticket.Dependants != null, 5000));
                // Checking every dependant is why the first test expects "dep-2-1, dep-2-2" as
                // SelectedDependants for this form.
                foreach (var dependant in ticket.Dependants) dependant.IsChecked = true;
                return ticket;
            case "WorkShift":
                var shifts = new WorkshiftTypeCollection(m.Attendance);
                var shift = new AssignWorkShiftViewModel(m.Ess) { Employees = omar, WorkShifts = shifts, From = Day, To = Day.AddDays(6) };
                // Loading must come before the index: shifts is filled by OnLoadedAsync, and
                // shifts[1] needs at least two shift types.
                await shift.OnLoadedAsync();
                (shift.WorkshiftTypeWrapper, shift.AssignedEmployeeWrapper) = (shifts[1], await Pick(shift.SearchEmployeeCommand, omar));
                return shift;
            case "BenefitDisbursement":
                // These two view models take the services and build their own lists, read back
                // after OnLoadedAsync.
                var benefit = new AssignBenefitDisbursementViewModel(m.Ess, m.Employees) { Note = "school" };
                await benefit.OnLoadedAsync();
                (benefit.BenefitWrapper, benefit.AssignedEmployeeWrapper) = (benefit.Benefits[0], await Pick(benefit.SearchEmployeeCommand, benefit.Employees));
                return benefit;
            default:
                var swap = new AssignChangeOffDayViewModel(m.Ess, m.Attendance, m.Employees) { DayOff = Day, WorkDay = Day.AddDays(2), Note = "swap" };
                await swap.OnLoadedAsync();
                (swap.WorkshiftTypeWrapper, swap.AssignedEmployeeWrapper) = (swap.WorkShifts[0], await Pick(swap.SearchEmployeeCommand, swap.Employees));
                return swap;
        }
    }

    /// <summary>Files the form as the manager; returns it, the alerts shown and omar's requests.</summary>
    static async Task<(BaseViewModel, List<string>, RequestModel[])> File(string form, Action<BaseViewModel> change = null)
    {
        // Port 0 lets the server pick a free port; await using disposes it when File returns,
        // after the employee's requests are read.
        await using var server = await StandInServer.StartAsync(0);
        var vm = await Fill(form, await SignIn(server.BaseUrl, Manager, ManagerPassword));
        // The hook runs after Fill and before the alert recorder and submit, so a test can undo a
        // field Fill set.
        change?.Invoke(vm);
        var alerts = FormsTests.Alerts.Attach(vm);
        // SubmitCommand is looked up by name on the runtime type, so every form here must expose a
        // public SubmitCommand implementing IAsyncRelayCommand; without it GetValue is called on
        // null and throws.
        await ((IAsyncRelayCommand)vm.GetType().GetProperty("SubmitCommand").GetValue(vm)).ExecuteAsync(null);
        // A second sign-in as the employee reads the requests from the employee's side, showing
        // whether the manager's filing reached them.
        return (vm, alerts, (await (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Employees.SearchRequests(new SearchModel())).Results);
    }

    [Theory]
    [InlineData("TravelTicket", "Travel ticket")]
    [InlineData("WorkShift", "Work shift change")]
    [InlineData("BenefitDisbursement", "Benefit disbursement")]
    [InlineData("ChangeOffDay", "Day off change")]
    public async Task A_form_filed_by_the_manager_reaches_the_picked_employee(string form, string type)
    {
        var (_, alerts, omars) = await File(form);

        // Exactly one alert, the success message, must be shown on submit.
        Assert.Equal([AppResources.OperationSuccess], alerts);
        Assert.Equal(type, Assert.Single(omars).RequestTypeText.English);
        // Only the travel ticket stores SelectedDependants; for the other forms the key is absent
        // and GetValueOrDefault gives null.
        Assert.Equal(form == "TravelTicket" ? "dep-2-1, dep-2-2" : null, omars[0].Items.GetValueOrDefault("SelectedDependants"));
    }

    /// <summary>A work shift without an employee (though the form cannot read the field back) and a round trip without its return date.</summary>
    [Theory]
    [InlineData("WorkShift", nameof(AppResources.Employee))]
    [InlineData("TravelTicket", nameof(AppResources.ReturnDate))]
    public async Task A_form_without_a_field_it_needs_is_refused_and_nothing_is_sent(string form, string field)
    {
        // The work shift loses its picked employee; the ticket becomes a round trip while its
        // return date stays unset.
        var (vm, alerts, omars) = await File(form, vm =>
        {
            if (vm is AssignWorkShiftViewModel shift) shift.AssignedEmployeeWrapper = null;
            if (vm is AssignTravelTicketViewModel ticket) ticket.IsRoundTrip = true;
        });

        // The expected message is the field's label, looked up from its resource key name by
        // ResourceManager.GetString, then ": " and the required text.
        Assert.Equal($"{AppResources.ResourceManager.GetString(field)}: {AppResources.Validation_Required}", vm.ErrorMessage);
        Assert.Empty(alerts);
        // An empty request list shows validation stopped the submit before anything reached the
        // server.
        Assert.Empty(omars);
    }

    [Fact]
    public async Task A_day_off_not_before_the_work_day_is_refused_and_nothing_is_sent()
    {
        // Setting the work day equal to the day off must be refused, so equal days count as wrong
        // order.
        var (vm, alerts, omars) = await File("ChangeOffDay", vm => ((AssignChangeOffDayViewModel)vm).WorkDay = Day);

        // EndsWith allows any text before the period message and the WorkDay label.
        Assert.EndsWith($"{AppResources.Period_ToMustGreaterThanFrom} {AppResources.WorkDay}", vm.ErrorMessage);
        Assert.Empty(alerts);
        Assert.Empty(omars);
    }
}
