// Stands in for the app's backend server: the attendance endpoints (punches, records, shifts, tracking).
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

namespace Stubs.Server;

public static partial class Api
{
    static void MapAttendance(WebApplication app, Store s)
    {
        var api = app.MapGroup("/api");
        api.MapGet("attendance/location", () => Json(s.Locations));
        api.MapGet("attendance/tracking-config", () => Json(s.Tracking));
        api.MapGet("attendance/{employeeId}", (HttpContext c, string employeeId, string date) =>
            Json(s.Attendance(s.Visible(Me(c), employeeId), Store.ParseDate(date) ?? throw new ApiError("The date is required", "date"))));
        api.MapPost("attendance/punch", async Task<IResult> (HttpContext c) => Json(s.PunchAt(Me(c), await Body<PunchModel>(c))));
        api.MapPost("attendance/face-recognition", async (HttpContext c) =>
        {
            var m = await Body<FaceRecoginitionModel>(c);
            if (m.ImageData?.FileBytes is not { Length: > 0 } bytes)
                throw new ApiError("The face image is required", nameof(m.ImageData));
            if (Me(c).Face != null && !Me(c).Face.AsSpan().SequenceEqual(bytes))
                throw new ApiError("The face does not match yours", nameof(m.ImageData));
            return Json(s.Punch(Me(c), m.Event, s.Locations[0].Latitude, s.Locations[0].Longitude));
        });
        api.MapPost("attendance/search-fingerprint", async (HttpContext c) =>
        {
            var q = await Body<FingerprintsSearchModel>(c);
            var a = s.Visible(Me(c), q.EmployeeId);
            return Json(Page(s.Punches.Where(p => p.Employee.Id == a.Id).OrderByDescending(p => p.Date), q));
        });
        api.MapPost("attendance/search", async (HttpContext c) =>
        {
            var q = await Body<EmployeeAttendanceSearchModel>(c);
            var days = Store.Dates(q.From, q.To).ToList();
            return Json(Page(s.Scope(Me(c), q.EmployeeId, q.ManagerId).Where(a => Matches(q.Keyword, a.Employee.Name))
                .SelectMany(a => days.Select(d => s.Attendance(a, d))), q));
        });
        api.MapPost("attendance/search-employee-shift", async (HttpContext c) =>
        {
            var q = await Body<EmployeeWorkshiftSearchModel>(c);
            var days = Store.Dates(q.From, q.To).ToList();
            return Json(Page(s.Scope(Me(c), q.EmployeeId, q.ManagerId).Where(a => Matches(q.Keyword, a.Employee.Name))
                .SelectMany(a => days.Select(d => s.Day(a, d))), q));
        });
        api.MapPost("workshift-type/search", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(s.Shifts.Where(t => Matches(q.Keyword, t.Name, new(t.Code, t.Code))), q));
        });
        api.MapPost("attendance/change-workshift", async (HttpContext c) =>
        {
            var m = await Body<ChangeWorkshiftModel>(c);
            var a = s.Visible(Me(c), m.EmployeeId);
            if (m.Date == default)
                throw new ApiError("The date is required", nameof(m.Date));
            if (!m.IsSetDayOff && !s.Shifts.Any(t => t.Id == m.WorkshiftId))
                throw new ApiError("No shift has this id", nameof(m.WorkshiftId));
            s.ShiftChanges[$"{a.Id}|{m.Date:yyyy-MM-dd}"] = m.IsSetDayOff ? null : m.WorkshiftId;
            return Json(m);
        });
        api.MapPost("attendance/heartbeat", async (HttpContext c) =>
        {
            var m = await Body<LocationHeartbeatModel>(c);
            m.TimestampUtc ??= DateTime.UtcNow;
            s.Heartbeats.Add(new(Me(c).Id, m));
            return Json(new HeartbeatResultModel
            {
                TrackingEnabled = s.Tracking.TrackingEnabled, IntervalMinutes = s.Tracking.IntervalMinutes, AutoPunchLocationName = s.Inside(m.Latitude, m.Longitude)?.Name.English,
            });
        });
    }
}
