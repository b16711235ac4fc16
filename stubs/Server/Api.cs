// Stands in for the app's backend server: the token check, JSON in and out, and the auth and employee endpoints.
using System.Security.Claims;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Newtonsoft.Json;

namespace Stubs.Server;

public static partial class Api
{
    static readonly string[] Open = ["/auth/login", "/auth/check-for-update", "/auth/register-device", "/auth/request-device-info", "/auth/sendresetpasswordcode", "/auth/verify-register-code", "/auth/register"];
    static readonly SemaphoreSlim Gate = new(1);

    class Credentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Id { get; set; }
        public string Code { get; set; }
    }

    public static void Map(WebApplication app, Store store)
    {
        app.UseWebSockets();
        app.Use(async (c, next) =>
        {
            var path = c.Request.Path.Value;
            var header = c.Request.Headers.Authorization.ToString();
            var me = store.Authenticate(header.StartsWith("Bearer ") ? header[7..] : c.Request.Query["access_token"].ToString());
            if (me == null && !Open.Contains(path, StringComparer.OrdinalIgnoreCase))
            {
                c.Response.StatusCode = 401;
                return;
            }
            if (me != null)
            {
                c.Items["me"] = me;
                c.User = new ClaimsPrincipal(new ClaimsIdentity([new Claim(ClaimTypes.NameIdentifier, me.Id)], "Bearer"));
            }
            if (path.StartsWith("/hubs/"))
            {
                await next();
                return;
            }
            await Gate.WaitAsync();
            try
            {
                await next();
            }
            catch (ApiError e)
            {
                await Error(e.Message, e.Field, e.Status).ExecuteAsync(c);
            }
            catch (JsonException e)
            {
                await Error("The request body is not valid: " + e.Message, "body").ExecuteAsync(c);
            }
            catch (Exception e) when (!c.Response.HasStarted)
            {
                await Error(e.Message, null, 500).ExecuteAsync(c);
            }
            finally
            {
                Gate.Release();
            }
        });
        app.MapHub<NotificationsHub>("/hubs/notifications");
        MapAuth(app, store);
        MapEmployee(app, store);
        MapAttendance(app, store);
        MapRequests(app, store);
        MapSelfService(app, store);
    }

    static Account Me(HttpContext c) => (Account)c.Items["me"];

    static async Task<T> Body<T>(HttpContext c)
    {
        var text = await new StreamReader(c.Request.Body).ReadToEndAsync();
        var body = string.IsNullOrWhiteSpace(text) ? default : JsonConvert.DeserializeObject<T>(text);
        return body ?? throw new ApiError("The request body is missing", "body");
    }

    static IResult Json(object o) => Results.Content(JsonConvert.SerializeObject(o), "application/json");

    static IResult Error(string title, string field, int status = 400) => Results.Content(JsonConvert.SerializeObject(new ErrorModel
    {
        Title = title, ErrorCode = status, Errors = new Dictionary<string, string[]> { [field ?? ""] = [title] },
    }), "application/json", statusCode: status);

    static SearchResultModel<T[]> Page<T>(IEnumerable<T> items, SearchModel s)
    {
        int size = s?.PageSize > 0 ? s.PageSize : 20, number = Math.Max(1, s?.PageNumber ?? 1);
        var all = items.ToList();
        return new() { PageSize = size, PageNumber = number, TotalResultsCount = all.Count, Results = all.Skip((number - 1) * size).Take(size).ToArray() };
    }

    static bool Matches(string keyword, params LocaleString[] texts) =>
        string.IsNullOrWhiteSpace(keyword) || texts.Any(t => (t?.English + " " + t?.Arabic).Contains(keyword.Trim(), StringComparison.OrdinalIgnoreCase));

    static IEnumerable<EmployeeModel> Employees(IEnumerable<Account> accounts, string keyword) =>
        accounts.Where(a => Matches(keyword, a.Employee.Name, a.Employee.JobTitle, new(a.Employee.EmployeeNumber, a.Email))).Select(a => a.Employee);

    static void MapAuth(WebApplication app, Store s)
    {
        var auth = app.MapGroup("/auth");
        auth.MapPost("login", async (HttpContext c) =>
        {
            var b = await Body<Credentials>(c);
            return Json(s.Login(b.Username, b.Password));
        });
        auth.MapPost("verify-register-code", async (HttpContext c) =>
        {
            var b = await Body<Credentials>(c);
            return Json(s.VerifyOtp(b.Id, b.Code));
        });
        auth.MapPost("check-for-update", (string deviceId) =>
        {
            var version = s.Devices.GetValueOrDefault(deviceId ?? "")?.AppVersion;
            var known = Version.TryParse(version, out var v);
            var has = known && v < Version.Parse(s.LatestAppVersion);
            return Json(new CheckForUpdateModel(has, known && v < Version.Parse(s.RequiredAppVersion)) { UpdateUrl = has ? s.UpdateUrl : null });
        });
        auth.MapPost("change-password", async (HttpContext c) =>
        {
            var m = await Body<ChangePasswordModel>(c);
            var me = Me(c);
            if (string.IsNullOrEmpty(m.NewPassword))
                throw new ApiError("The new password is required", nameof(m.NewPassword));
            if (m.CurrentPassword != me.Password)
                throw new ApiError("The current password is incorrect", nameof(m.CurrentPassword));
            if (m.NewPassword != m.ConfirmNewPassword)
                throw new ApiError("The new passwords differ", nameof(m.ConfirmNewPassword));
            me.Password = m.NewPassword;
            return Json(m);
        });
        auth.MapGet("employee/{id}", (string id) => Json(s.Account(id).Employee));
        auth.MapPost("register", async (HttpContext c) =>
        {
            var m = await Body<MediaModel>(c);
            // Without a valid token this is the face sign-in: the employee whose registered face it is.
            if (c.Items["me"] is not Account me)
                return Json(s.Issue(s.Recognise(m)));
            me.Face = m.FileBytes is { Length: > 0 } ? m.FileBytes : throw new ApiError("The face image is required", nameof(m.FileBytes));
            return Json(s.Issue(me));
        });
        auth.MapPost("register-device", async (HttpContext c) =>
        {
            var d = await Device(c);
            s.Devices[d.Id] = d;
            return Json(d);
        });
        auth.MapPost("logout", async (HttpContext c) =>
        {
            s.Tokens.Remove(c.Request.Headers.Authorization.ToString()[7..]);
            s.SaveTokens();
            s.Devices.Remove((await Body<DeviceModel>(c)).Id ?? "");
            return Results.Ok();
        });
        auth.MapPost("register-fingerprint", async (HttpContext c) =>
        {
            var d = await Device(c);
            d.UserId = Me(c).Id;
            s.Devices[d.Id] = d;
            return Json(s.Issue(Me(c)));
        });
        auth.MapPost("request-device-info", async Task<IResult> (HttpContext c) =>
            Json(s.Devices.GetValueOrDefault((await Device(c)).Id) ?? throw new ApiError("This device is not registered", "Id", 404)));
        auth.MapPost("sendresetpasswordcode", async (HttpContext c) =>
        {
            var m = await Body<ForgetPasswordModel>(c);
            var a = s.Accounts.FirstOrDefault(x => x.Email.Equals(m.Email?.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? throw new ApiError("No account has this email", nameof(m.Email));
            app.Logger.LogInformation("Password reset code sent to {Email}", a.Email);
            return Results.Ok();
        });
        auth.MapPut("update-employee-device-token", async (HttpContext c) =>
        {
            var token = await Body<string>(c);
            Me(c).PushToken = token != "" ? token : throw new ApiError("The device token is required", "token");
            return Results.Ok();
        });
    }

    static async Task<DeviceModel> Device(HttpContext c)
    {
        var d = await Body<DeviceModel>(c);
        return !string.IsNullOrEmpty(d.Id) ? d : throw new ApiError("The device id is required", nameof(d.Id));
    }

    static void MapEmployee(WebApplication app, Store s)
    {
        var e = app.MapGroup("/Employee");
        e.MapGet("", (HttpContext c) => Json(Me(c).Employee));
        e.MapPost("FaceAttend", async (HttpContext c) =>
        {
            var m = await Body<FaceAttendanceModel>(c);
            var a = s.Recognise(m.Image);
            s.Punch(a, m.Event, s.Locations[0].Latitude, s.Locations[0].Longitude);
            return Json(a.Employee);
        });
        e.MapGet("UpdatePeriodCounter", (HttpContext c, string id, string startDate) =>
        {
            var a = s.Visible(Me(c), id);
            return Json(new { a.Id, StartDate = Store.ParseDate(startDate) ?? DateTime.Today });
        });
        e.MapGet("GetPendingOperationBadge", (HttpContext c) => Json(new PendingOperationBadgeModel
        {
            PendingRequests = s.PendingRequests(Me(c)).Count(), PendingDecisions = s.PendingDecisions(Me(c)).Count(), PendingMemos = s.MemosOf(Me(c)).Count(m => !m.IsRead),
        }));
        e.MapGet("GetEmployeeList", () => Json(s.Accounts.Select(a => a.Employee)));
        e.MapGet("GetSchoolEmployeeList", () => Json(s.Accounts.Where(a => a.Face == null).Select(a => a.Employee)));
        e.MapGet("GetAllEmployeesWithFaceId", () => Json(s.Accounts.Where(a => a.Face != null).Select(a => a.Employee)));
        e.MapPost("AddFaceRecognition", async (HttpContext c) =>
        {
            var m = await Body<EmployeeModel>(c);
            var a = s.Visible(Me(c), m.Id);
            a.Face = m.Attachment?.FileBytes is { Length: > 0 } bytes ? bytes : throw new ApiError("The face image is required", nameof(m.Attachment));
            return Json(a.Employee);
        });
        e.MapPost("Query", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(Employees(s.Accounts, q.Keyword), q));
        });
        e.MapPost("QueryCurrentUser", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(Employees(s.Accounts.Where(a => a != Me(c) && a.DepartmentId == Me(c).DepartmentId), q.Keyword), q));
        });
        e.MapPost("DecisionPagableQuery", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(s.PendingDecisions(Me(c)).Where(d => Matches(q.Keyword, d.DecisionTypeText, d.Employee.Name, new(d.Number, d.Number))), q));
        });
        e.MapPost("QueryDecisionCurrentUser", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(s.Decisions.Where(d => d.Employee.Id == Me(c).Id && Matches(q.Keyword, d.DecisionTypeText, new(d.Number, d.Number))).OrderByDescending(d => d.CreatedDate), q));
        });
        e.MapPost("LeavePagableQuery", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(s.Leaves(Me(c)).Select(l => l.Leave).Where(l => Matches(q.Keyword, l.LeaveType, new(l.Number, l.Number))).OrderByDescending(l => l.StartDate), q));
        });
        e.MapPost("PayslipPagableQuery", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            foreach (var p in Me(c).Payslips)
            {
                p.Employee = Me(c).Employee;
                p.TotalAdditions = p.Items.Where(i => i.TransactionType == TransactionType.Addition).Sum(i => i.Amount);
                p.TotalDeductions = p.Items.Where(i => i.TransactionType == TransactionType.Deduction).Sum(i => i.Amount);
                p.NetSalary = p.NetPay = p.Basic + p.TotalAdditions - p.TotalDeductions;
            }
            return Json(Page(Me(c).Payslips.OrderByDescending(p => p.Date), q));
        });
        e.MapPost("QueryRequestCurrentUser", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(Requests(s, Me(c), s.Requests.Where(f => f.Owner == Me(c)), q.Keyword), q));
        });
        e.MapPost("QueryRequestAllAssociatedUsers", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(Requests(s, Me(c), s.PendingRequests(Me(c)), q.Keyword), q));
        });
        e.MapPost("QueryViolationAllAssociatedUser", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            var violations = s.Team(Me(c)).Prepend(Me(c)).SelectMany(a => a.Violations.Select(v =>
            {
                (v.Items ??= new())["Employee"] = a.Employee.Name.English;
                return v;
            }));
            return Json(Page(violations.Where(v => Matches(q.Keyword, v.ViolationType, v.ActionTypeText)).OrderByDescending(v => v.Date), q));
        });
    }

    static IEnumerable<RequestModel> Requests(Store s, Account me, IEnumerable<Filed> filed, string keyword) =>
        filed.Select(f => s.View(me, f)).Where(r => Matches(keyword, r.RequestTypeText, r.Employee.Name, new(r.Number, r.Number))).OrderByDescending(r => r.CreatedDate);
}
