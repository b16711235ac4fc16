using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using Microsoft.Extensions.Logging.Abstractions;
using NorneVex.Interfaces;
using NorneVex.Services;
using NorneVex.ViewModels;
using Stubs.Devices;
using Stubs.Server;
using Windows.Storage;
using Xunit;
using static NorneVex.Tests.ServerSession;

namespace NorneVex.Tests;

public class AttendanceTests
{
    static readonly StandInGps Office = new() { Latitude = 24.7136, Longitude = 46.6753, AccuracyMeters = 10 };

    /// <summary>The data the view model opened its page with (what NavigateTo hands the page's view models).</summary>
    static object Opened(BaseViewModel vm) => ((SplashTests.NavigationRecorder)(object)vm.NavService).Data.Single();

    /// <summary>The attendance hub's Check in / Check out opens the punch page, which punches.</summary>
    static async Task<List<string>> Punch(ServerSession s, PunchEvent e, StandInGps gps)
    {
        var hub = Attendance(s);
        ShellTests.Navigate(hub);
        await (e == PunchEvent.CheckIn ? hub.CheckInCommand : hub.CheckOutCommand).ExecuteAsync(null);
        var vm = new PunchViewModel(s.Attendance, new LocationService(gps), new DeviceService()) { NavigationData = Opened(hub) };
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.OnLoadedAsync();
        await vm.SubmitCommand.ExecuteAsync(null);
        return alerts;
    }

    [Fact]
    public async Task A_punch_in_and_out_at_the_office_shows_in_my_punch_records_and_attendance_records()
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var punches = new PunchRecordsViewModel(s.Token, s.Attendance);
        await punches.OnLoadedAsync();
        Assert.True(punches.Items.HasNoItem);

        Assert.Equal([AppResources.OperationSuccess], await Punch(s, PunchEvent.CheckIn, Office));
        Assert.Equal([AppResources.OperationSuccess], await Punch(s, PunchEvent.CheckOut, Office));

        await punches.OnLoadedAsync();
        Assert.Equal([PunchEvent.CheckOut, PunchEvent.CheckIn], punches.Items.Select(p => p.Model.Event));
        var records = new AttendanceRecordsViewModel(s.Attendance);
        await records.OnLoadedAsync();
        while (records.Items.HasMoreItems) await records.Items.LoadMoreItemsCommand.ExecuteAsync(null);
        var today = Assert.Single(records.Items, d => d.Model.Date == DateTime.Today).Model;
        Assert.NotNull(today.FirstCheckIn);
        Assert.NotNull(today.LastCheckOut);
    }

    [Fact]
    public async Task The_home_pages_button_checks_in_then_out()
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var home = new HomeViewModel(s.Attendance, new LocationService(Office), NullLogger<HomeViewModel>.Instance, s.Leave, s.Employees, s.Memos, new HomeTests.Tracking(), new UserManager(s.Auth));
        await home.OnLoadedAsync();

        await home.CheckInCommand.ExecuteAsync(null);
        await home.CheckInCommand.ExecuteAsync(null);

        Assert.Equal([PunchEvent.CheckIn, PunchEvent.CheckOut], server.Store.Punches.Select(p => p.Event));
        Assert.NotNull(home.TodayAttendance.Model.LastCheckOut);
    }

    [Theory]
    [InlineData(GpsState.Enabled, "You are 9625 m from the nearest work location")]
    [InlineData(GpsState.NotEnabled, null)]
    [InlineData(GpsState.NotPermitted, null)]
    public async Task Out_of_range_location_off_or_not_permitted_shows_its_message_and_stores_no_punch(GpsState state, string message)
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);

        var alerts = await Punch(s, PunchEvent.CheckIn, new StandInGps { State = state, Latitude = 24.63, Longitude = 46.7 });

        Assert.Equal([message ?? (state == GpsState.NotEnabled ? AppResources.Location_FeatureNotEnable : AppResources.Location_Permission)], alerts);
        Assert.Empty(server.Store.Punches);
    }

    /// <summary>The capture modal needs a screen: the camera's photo is the face captured.</summary>
    class Camera : IFaceCaptureService
    {
        public async Task<StorageFile> CaptureFaceAsync(CancellationToken cancellationToken = default) =>
            await StorageFile.GetFileFromPathAsync(Path.GetFullPath(new StandInCamera().TakePhoto()));
        public Task RunFaceSessionAsync(Func<StorageFile, Task<FaceCaptureFeedback>> onCaptured, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public Task<TokenModel> TryLoginWithFaceAsync() => throw new NotSupportedException();
        public Task LoginAndSaveUserImageAsync() => throw new NotSupportedException();
    }

    static AttendanceViewModel Attendance(ServerSession s) =>
        new(s.Token, s.Employees, new Camera(), s.Attendance, new LocationService(Office), new UserManager(s.Auth));

    [Fact]
    public async Task Face_check_in_sends_my_photo_and_the_server_records_the_punch()
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        await s.Auth.LoginWithFaceId(new MediaModel { FileBytes = File.ReadAllBytes(new StandInCamera().TakePhoto()) });
        var vm = Attendance(s);
        var alerts = FormsTests.Alerts.Attach(vm);

        await vm.OnLoadedAsync();
        await vm.FaceCheckInCommand.ExecuteAsync(null);

        Assert.True(vm.ShowFaceAttendance);
        Assert.Equal(["Your CheckIn was recorded."], alerts);
        Assert.Equal(PunchEvent.CheckIn, Assert.Single(server.Store.Punches).Event);
    }

    [Fact]
    public async Task Face_check_in_without_a_registered_face_is_refused()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = Attendance(await SignIn(server.BaseUrl, Employee, EmployeePassword));
        var alerts = FormsTests.Alerts.Attach(vm);

        await vm.FaceCheckInCommand.ExecuteAsync(null);

        Assert.Equal(["Employee have never register his/her face."], alerts);
        Assert.Empty(server.Store.Punches);
    }

    [Fact]
    public async Task Registering_my_face_sends_the_cameras_photo_as_mine()
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = new AddMyFaceViewModel(s.Employees, new Camera(), s.Token, new UserManager(s.Auth));
        var alerts = FormsTests.Alerts.Attach(vm);

        await vm.UseCameraCommand.ExecuteAsync(null);
        await vm.SubmitCommand.ExecuteAsync(null);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        Assert.Equal(File.ReadAllBytes(new StandInCamera().TakePhoto()), server.Store.Account("emp-2").Face);
    }

    [Fact]
    public async Task A_manager_registers_the_face_of_an_employee_picked_from_those_without_one()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = new AddEmpFaceViewModel((await SignIn(server.BaseUrl, Manager, ManagerPassword)).Employees, new Camera());
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.OnLoadedAsync();
        await vm.UseCameraCommand.ExecuteAsync(null);

        await vm.SubmitCommand.ExecuteAsync(null);
        Assert.Equal(AppResources.Validation_Required, vm.ErrorMessage);
        vm.EmployeeWrapper = vm.Employees.Single(e => e.EmployeeId == "emp-3");
        await vm.SubmitCommand.ExecuteAsync(null);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        Assert.NotNull(server.Store.Account("emp-3").Face);
    }

    [Fact]
    public async Task Home_opens_the_attendance_hub_and_each_of_its_entries_opens_its_page()
    {
        var home = new HomeViewModel(null, null, NullLogger<HomeViewModel>.Instance, null, null, null, new HomeTests.Tracking(), null);
        var hub = new AttendanceViewModel(null, null, null, null, null, null);
        var opened = ShellTests.Navigate(home);
        var routes = ShellTests.Navigate(hub);

        home.GoToAttendanceCommand.Execute(null);
        foreach (var entry in new[] { hub.CheckInCommand, hub.CheckOutCommand, hub.AddMyFaceCommand, hub.AddEmpFaceAttendanceCommand, hub.GoToAttendanceRecordsCommand, hub.GoToPunchRecordsCommand, hub.GoToWorkshiftsCommand })
            await entry.ExecuteAsync(null);

        Assert.Equal([PageUrls.ATTENDANCE], opened);
        Assert.Equal([PageUrls.PUNCH, PageUrls.PUNCH, PageUrls.ADDMYFACE, PageUrls.ADDEMPFACE, PageUrls.ATTENDANCE_RECORDS, PageUrls.ATTENDANCE_PUNCHRECORDS, PageUrls.ATTENDANCE_WORKSHIFTS], routes);
    }

    [Fact]
    public async Task A_days_details_open_from_a_row_of_my_attendance_records_and_move_with_the_date()
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var records = new AttendanceRecordsViewModel(s.Attendance);
        ShellTests.Navigate(records);
        await records.OnLoadedAsync();
        var row = records.Items[0];
        row.NotifyDetailsPageCommand.Execute(row);
        var vm = new AttendanceDetailsViewModel(s.Attendance) { NavigationData = Opened(records) };

        await vm.OnLoadedAsync();
        Assert.Equal(row.Model.Date, vm.Attendance.Model.Date);
        vm.PrevDateCommand.Execute(null);
        for (var i = 0; i < 200 && vm.Attendance.Model.Date != row.Model.Date.AddDays(-1); i++) await Task.Delay(50);

        Assert.Equal(("emp-2", row.Model.Date.AddDays(-1)), (vm.Attendance.Model.Employee.Id, vm.Attendance.Model.Date));
    }

    [Fact]
    public async Task My_work_shifts_list_each_day_of_the_chosen_month()
    {
        await using var server = await StandInServer.StartAsync(0);
        var vm = new EmployeeWorkshiftViewModel(null, (await SignIn(server.BaseUrl, Employee, EmployeePassword)).Attendance) { SelectedMonth = new DateTime(2027, 2, 10) };

        await vm.OnLoadedAsync();
        while (vm.Items.HasMoreItems) await vm.Items.LoadMoreItemsCommand.ExecuteAsync(null);

        Assert.Equal(Enumerable.Range(1, 28).Select(d => new DateTime(2027, 2, d)), vm.Items.Select(d => d.Model.Date));
    }

    [Fact]
    public async Task A_shift_change_request_is_stored_and_one_without_a_shift_is_refused()
    {
        await using var server = await StandInServer.StartAsync(0);
        var s = await SignIn(server.BaseUrl, Employee, EmployeePassword);
        var vm = new ChangeWorkshiftViewModel(s.Ess, s.Attendance) { From = new DateTimeOffset(2027, 3, 1, 0, 0, 0, TimeSpan.Zero), To = new DateTimeOffset(2027, 3, 5, 0, 0, 0, TimeSpan.Zero) };
        var alerts = FormsTests.Alerts.Attach(vm);
        await vm.OnLoadedAsync();

        await vm.SubmitCommand.ExecuteAsync(null);
        Assert.Equal(AppResources.Validation_Required, vm.ErrorMessage);
        vm.SelectedWorkshfit = vm.WorkshiftTypes[0];
        await vm.SubmitCommand.ExecuteAsync(null);

        Assert.Equal([AppResources.OperationSuccess], alerts);
        Assert.Single((await s.Employees.SearchRequests(new())).Results);
    }
}
