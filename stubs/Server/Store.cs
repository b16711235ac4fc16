// Stands in for the app's backend server: the in-memory store, seeded from serverdata.json, and its rules.
using System.Globalization;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Server;

/// <summary>A refused call: answered with an ErrorModel and the given status.</summary>
public class ApiError(string title, string field = null, int status = 400) : Exception(title)
{
    public string Field { get; } = field;
    public int Status { get; } = status;
}

public class Account
{
    public EmployeeModel Employee;
    public string Email, Password, Otp, ManagerId, DepartmentId, ShiftId, PushToken;
    public byte[] Face;
    public Dictionary<string, double> Balances = new();
    public DependantModel[] Dependants = [];
    public PayslipModel[] Payslips = [];
    public ViolationModel[] Violations = [];
    public string Id => Employee.Id;
}

public class ShiftType : WorkShiftTypeModel
{
    public TimeSpan StartTime, EndTime;
    public DayOfWeek[] OffDays = [];
}

public class Department
{
    public string Id, CompanyId, ManagerId;
    public LocaleString Name;
}

/// <summary>A filed request: the model the app reads plus who filed it, who decides and the answers.</summary>
public class Filed
{
    public RequestModel Model;
    public Account Owner, Approver;
    public JObject Body;
    public List<RequestCommentModel> Comments = new();
}

public class Store
{
    public List<Account> Accounts;
    public LeaveTypeModel[] LeaveTypes;
    public ShiftType[] Shifts;
    public LocationModel[] Locations;
    public TrackingConfigModel Tracking;
    public MemoModel[] Memos;
    public DecisionModel[] Decisions;
    public ExcuseTypeModel[] ExcuseTypes;
    public double ExcuseHoursPerMonth;
    public CountryModel[] Countries;
    public GrievanceDepartmentModel[] Cities;
    public AirportModel[] Airports;
    public BenefitModel[] Benefits;
    public SelfServiceModel[] SelfServices;
    public GrievanceDepartmentModel[] Companies;
    public Department[] Departments;
    public RequestTypeDynamicModel[] Forms;
    public string LatestAppVersion, RequiredAppVersion, UpdateUrl;
    public double TokenHours;
    /// <summary>Keeps the issued tokens across restarts, as a real backend accepts its tokens until they expire; null keeps them in memory.</summary>
    public string TokensFile;

    public readonly Dictionary<string, TokenModel> Tokens = new();
    public readonly Dictionary<string, string> OtpLogins = new();
    public readonly Dictionary<string, DeviceModel> Devices = new();
    public readonly Dictionary<string, string> ShiftChanges = new();
    public readonly HashSet<string> MemosRead = new();
    public readonly List<Filed> Requests = new();
    public readonly Dictionary<string, MediaModel> Media = new();
    public readonly List<AttendanceRecordModel> Punches = new();
    public readonly List<KeyValuePair<string, LocationHeartbeatModel>> Heartbeats = new();
    public readonly List<KeyValuePair<string, NotificationModel>> Notifications = new();
    public IHubContext<NotificationsHub> Hub;

    public static Store Load(string path, string tokensFile = null)
    {
        var store = JsonConvert.DeserializeObject<Store>(System.IO.File.ReadAllText(path));
        store.TokensFile = tokensFile;
        if (System.IO.File.Exists(tokensFile))
            foreach (var t in JsonConvert.DeserializeObject<TokenModel[]>(System.IO.File.ReadAllText(tokensFile)))
                store.Tokens[t.Token] = t;
        foreach (var a in store.Accounts)
            a.Employee.AdUsername = a.Email;
        foreach (var d in store.Decisions)
            d.Employee = store.Account(d.Employee.Id).Employee;
        foreach (var form in store.Forms)
            form.Fields.ForEach(f => f.Step = form.Steps?.FirstOrDefault(step => step.Id == f.Step?.Id));
        return store;
    }

    public static string NewId() => Guid.NewGuid().ToString("N");
    public static LocaleString Text(object text) => new(text.ToString(), text.ToString());

    /// <summary>Sets a member the model only lets a serializer set (Triggers, Comments).</summary>
    public static void SetHidden(object model, string property, object value) => model.GetType().GetProperty(property).SetValue(model, value);

    public Account Account(string id) => Accounts.FirstOrDefault(a => a.Id == id) ?? throw new ApiError("No employee has this id", "EmployeeId", 404);
    public Account Manager(Account a) => Accounts.FirstOrDefault(m => m.Id == a.ManagerId);
    public bool IsManager(Account a) => Accounts.Any(x => x.ManagerId == a.Id);
    public IEnumerable<Account> Team(Account a) => Accounts.Where(x => x.ManagerId == a.Id);

    /// <summary>The employee named by id, when the caller is that employee or their manager; the caller when id is empty.</summary>
    public Account Visible(Account me, string id)
    {
        if (string.IsNullOrEmpty(id) || id == me.Id)
            return me;
        var a = Account(id);
        return a.ManagerId == me.Id ? a : throw new ApiError("This employee is not in your team", "EmployeeId", 403);
    }

    /// <summary>Whom a search covers: one employee, a manager's team, or the caller.</summary>
    public IEnumerable<Account> Scope(Account me, string employeeId, string managerId) =>
        !string.IsNullOrEmpty(employeeId) ? [Visible(me, employeeId)]
        : !string.IsNullOrEmpty(managerId) ? Team(Visible(me, managerId))
        : [me];

    public Account Authenticate(string token) =>
        token != null && Tokens.TryGetValue(token, out var t) && !t.IsExpired ? Account(t.UserId) : null;

    public JObject Issue(Account a)
    {
        var token = new TokenModel(NewId(), a.Id, DateTime.UtcNow.AddHours(TokenHours));
        Tokens[token.Token] = token;
        SaveTokens();
        var json = JObject.FromObject(token);
        json["Properties"] = JObject.FromObject(new { Name = a.Employee.Name.English, Role = IsManager(a) ? "MANAGER" : "EMPLOYEE" });
        return json;
    }

    public void SaveTokens()
    {
        lock (Tokens)
            if (TokensFile != null)
                System.IO.File.WriteAllText(TokensFile, JsonConvert.SerializeObject(Tokens.Values));
    }

    public object Login(string email, string password)
    {
        if (string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password))
            throw new ApiError("Email and password are required", string.IsNullOrWhiteSpace(email) ? "username" : "password");
        var a = Accounts.FirstOrDefault(x => x.Email.Equals(email.Trim(), StringComparison.OrdinalIgnoreCase));
        if (a == null || a.Password != password)
            throw new ApiError("The email or password is incorrect", "password");
        if (a.Otp == null)
            return Issue(a);
        var otpId = NewId();
        OtpLogins[otpId] = a.Id;
        return new TokenModel { UserId = a.Id, IsSmsVerificationRequired = true, OtpId = otpId, ExpireDate = DateTime.UtcNow.AddMinutes(10) };
    }

    public JObject VerifyOtp(string otpId, string code)
    {
        if (otpId == null || !OtpLogins.TryGetValue(otpId, out var id))
            throw new ApiError("The verification has expired, sign in again", "id");
        var a = Account(id);
        if (a.Otp != code)
            throw new ApiError("The verification code is incorrect", "code");
        OtpLogins.Remove(otpId);
        return Issue(a);
    }

    // ---- notifications ----

    public void Notify(Account to, string itemId, NotificationItemTypeModel type, string title, string text, Dictionary<string, object> data)
    {
        var n = new NotificationModel { Id = NewId(), CreatedDate = DateTime.UtcNow, ItemId = itemId, ItemType = type, Title = Text(title), Description = Text(text), Data = data };
        lock (Notifications)
            Notifications.Add(new(to.Id, n));
        Hub?.Clients.User(to.Id).SendAsync("Notify", n);
    }

    public NotificationModel[] Unread(string userId)
    {
        lock (Notifications)
            return Notifications.Where(n => n.Key == userId && !n.Value.IsRead).Select(n => n.Value).ToArray();
    }

    /// <summary>Marks the user's notifications about an item read and takes them off the app's list.</summary>
    public void Dismiss(Account user, string itemId)
    {
        var done = Unread(user.Id).Where(n => n.ItemId == itemId).ToArray();
        foreach (var n in done)
            (n.IsRead, n.ReadDate) = (true, DateTime.UtcNow);
        var clients = Hub?.Clients.User(user.Id);
        if (done.Length == 1)
            clients?.SendAsync("RemoveNotification", done[0].Id);
        else if (done.Length > 1)
            clients?.SendAsync("RemoveNotifications", done.Select(n => n.Id).ToArray());
    }

    // ---- requests and decisions ----

    static bool IsEmpty(JToken t) => t == null || t.Type == JTokenType.Null
        || (t.Type is JTokenType.String or JTokenType.Integer or JTokenType.Float && t.ToString() is "" or "0")
        || (t.Type == JTokenType.Date && t.Value<DateTime>() == default)
        || (t is JArray a && a.Count == 0);

    /// <summary>Ids a request may name: a field named here must hold one of them.</summary>
    IEnumerable<string> Known(string field) => field switch
    {
        "BenefitId" => Benefits.Select(b => b.Id),
        "CountryId" => Countries.Select(c => c.Id),
        "ExcuseTypeId" => ExcuseTypes.Select(e => e.Id),
        "DepartmentId" => Departments.Select(d => d.Id),
        "Company" => Companies.Select(c => c.Id),
        "WorkShiftId" or "WorkshiftId" => Shifts.Select(s => s.Id),
        "DepartureId" or "ArrivalId" => Airports.Select(a => a.Id),
        "LeaveTypeId" => LeaveTypes.Select(l => l.Id),
        "ReplacementEmployeeId" or "Employee" => Accounts.Select(a => a.Id),
        _ => null,
    };

    /// <summary>Checks a self-service body and files it as a pending request of the caller or of an employee of their team.</summary>
    public Filed File(Account me, RequestModelType type, string name, JObject body, params string[] required)
    {
        foreach (var field in required)
            if (IsEmpty(body.GetValue(field, StringComparison.OrdinalIgnoreCase)))
                throw new ApiError($"{field} is required", field);
        foreach (var p in body.Properties())
            if (!IsEmpty(p.Value) && Known(p.Name) is { } ids && !ids.Contains(p.Value.ToString()))
                throw new ApiError($"{p.Name} names nothing known", p.Name);
        var items = body.Properties().Where(p => !IsEmpty(p.Value) && (p.Value.Type != JTokenType.Object || p.Value["FileBytes"] != null) && p.Name != "EmployeeId")
            .ToDictionary(p => p.Name, p => p.Value is JObject file ? file.Value<string>("FullFileName") : p.Value is JArray a ? string.Join(", ", a)
                : p.Value.Type == JTokenType.Date ? ((DateTime)p.Value).ToString(((DateTime)p.Value).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm")
                : p.Value.ToString());
        return File(Visible(me, body.Value<string>("EmployeeId")), type, name, body, items);
    }

    public Filed File(Account owner, RequestModelType type, string name, JObject body, Dictionary<string, string> items)
    {
        var r = new RequestModel
        {
            Id = NewId(), Number = $"R-{Requests.Count + 1:0000}", CreatedDate = DateTime.Now, Employee = owner.Employee,
            Status = RequestModelStatus.Pending, StatusText = Text(RequestModelStatus.Pending), RequestType = type, RequestTypeText = Text(name), Items = items,
        };
        var filed = new Filed { Model = r, Owner = owner, Approver = Manager(owner), Body = body };
        Requests.Add(filed);
        if (filed.Approver != null)
            Notify(filed.Approver, r.Id, NotificationItemTypeModel.Request, $"New {name} request", $"{owner.Employee.Name.English} filed {r.Number}", RequestData(r));
        return filed;
    }

    static Dictionary<string, object> RequestData(RequestModel r) => new()
    {
        [NotificationDataKeys.IS_RQUEST] = true, [NotificationDataKeys.REQUEST_ID] = r.Id, [NotificationDataKeys.REQUEST_TYPE] = (int)r.RequestType,
    };

    /// <summary>The request as the caller sees it, with the actions open to the caller.</summary>
    public RequestModel View(Account me, Filed f)
    {
        if (me != f.Owner && me != f.Approver)
            throw new ApiError("This request is not yours to see", "id", 403);
        var actions = f.Model.Status != RequestModelStatus.Pending ? []
            : me == f.Approver ? new[] { RequestModelTriggerType.Approve, RequestModelTriggerType.Reject } : [RequestModelTriggerType.Cancel];
        SetHidden(f.Model, nameof(RequestModel.Triggers), actions.Select((t, i) => new RequestTriggerModel
        {
            Id = $"{f.Model.Id}:{t}", RequestId = f.Model.Id, Order = i, Name = t.ToString(), Type = t, RequestType = f.Model.RequestType,
        }).ToList());
        SetHidden(f.Model, nameof(RequestModel.Comments), f.Comments);
        return f.Model;
    }

    public Filed Request(string id) => Requests.FirstOrDefault(r => r.Model.Id == id) ?? throw new ApiError("No request has this id", "RequestId", 404);

    /// <summary>The status an action leads to, when the caller may take it.</summary>
    static RequestModelStatus Next(Account me, Account owner, Account approver, RequestModelStatus status, RequestModelTriggerType action)
    {
        if (status != RequestModelStatus.Pending)
            throw new ApiError($"This item is already {status}", "Type");
        return action switch
        {
            RequestModelTriggerType.Approve when me == approver => RequestModelStatus.Approved,
            RequestModelTriggerType.Reject when me == approver => RequestModelStatus.Rejected,
            RequestModelTriggerType.Cancel when me == owner => RequestModelStatus.Cancelled,
            _ => throw new ApiError("You cannot take this action", "Type", 403),
        };
    }

    public RequestModel Act(Account me, RequestTriggerModel trigger)
    {
        var f = Request(trigger.RequestId);
        var r = f.Model;
        var from = r.Status;
        r.Status = Next(me, f.Owner, f.Approver, r.Status, trigger.Type);
        r.StatusText = Text(r.Status);
        f.Comments.Add(new RequestCommentModel
        {
            Comment = trigger.Note, EmployeeName = me.Employee.Name, Slogan = me.Employee.Slogan, AvatarUrl = me.Employee.AvatarUrl,
            Date = DateTime.Now, FromState = Text(from), ToState = r.StatusText,
        });
        if (f.Approver != null)
            Dismiss(f.Approver, r.Id);
        if (me != f.Owner)
            Notify(f.Owner, r.Id, NotificationItemTypeModel.Request, $"{r.RequestTypeText.English} request {r.Status}", $"{r.Number} was {r.Status.ToString().ToLowerInvariant()} by {me.Employee.Name.English}", RequestData(r));
        return View(me, f);
    }

    public DecisionModel Decision(Account me, string id)
    {
        var d = Decisions.FirstOrDefault(x => x.Id == id) ?? throw new ApiError("No decision has this id", "id", 404);
        var owner = Account(d.Employee.Id);
        if (me != owner && me.Id != owner.ManagerId)
            throw new ApiError("This decision is not yours to see", "id", 403);
        var actions = d.Status == RequestModelStatus.Pending && me.Id == owner.ManagerId ? new[] { RequestModelTriggerType.Approve, RequestModelTriggerType.Reject } : [];
        SetHidden(d, nameof(DecisionModel.Triggers), actions.Select((t, i) => new WorkflowTriggerModel
        {
            Id = $"{d.Id}:{t}", DecisionId = d.Id, Order = i, Name = t.ToString(), Type = t, DecisionType = d.DecisionType,
        }).ToList());
        return d;
    }

    public DecisionModel Act(Account me, WorkflowTriggerModel trigger)
    {
        var d = Decision(me, trigger.DecisionId);
        var owner = Account(d.Employee.Id);
        d.Status = Next(me, owner, Manager(owner), d.Status, trigger.Type);
        d.StatusText = Text(d.Status);
        Dismiss(me, d.Id);
        Notify(owner, d.Id, NotificationItemTypeModel.Decision, $"Decision {d.Number} {d.Status}", trigger.Note ?? d.DecisionTypeText?.English,
            new() { [NotificationDataKeys.ITEM_ID] = d.Id, [NotificationDataKeys.DECISION_TYPE] = (int)d.DecisionType });
        return Decision(me, d.Id);
    }

    public IEnumerable<DecisionModel> PendingDecisions(Account me) =>
        Decisions.Where(d => d.Status == RequestModelStatus.Pending && Account(d.Employee.Id).ManagerId == me.Id);

    public IEnumerable<Filed> PendingRequests(Account me) =>
        Requests.Where(f => f.Approver == me && f.Model.Status == RequestModelStatus.Pending);

    public IEnumerable<MemoModel> MemosOf(Account me)
    {
        foreach (var m in Memos.Where(m => m.EmployeeId == null || m.EmployeeId == me.Id).OrderByDescending(m => m.Date))
        {
            m.IsRead = MemosRead.Contains($"{me.Id}|{m.Id}");
            yield return m;
        }
    }

    // ---- dynamic requests ----

    public RequestTypeDynamicModel Form(string id) => Forms.FirstOrDefault(f => f.Id == id) ?? throw new ApiError("No request form has this id", "RequestTypeId", 404);

    /// <summary>Checks the answers against the form's fields and files them.</summary>
    public Filed FileDynamic(Account me, string formId, string employeeId, Dictionary<string, string> answers)
    {
        var form = Form(formId);
        var items = new Dictionary<string, string>();
        foreach (var field in form.Fields)
        {
            var value = answers.GetValueOrDefault(field.Id);
            if (string.IsNullOrWhiteSpace(value))
            {
                if (field.Validation?.IsRequired == true)
                    throw new ApiError($"{field.Name.English} is required", field.Id);
                continue;
            }
            var known = field.Type switch
            {
                DynamicRequestFieldType.Predefined_EmployeeList => Known("Employee"),
                DynamicRequestFieldType.Predefined_Departments => Known("DepartmentId"),
                DynamicRequestFieldType.Predefined_Companies => Known("Company"),
                _ => null,
            };
            if (known != null && !known.Contains(value))
                throw new ApiError($"{field.Name.English} names nothing known", field.Id);
            if (field.Options?.Count > 0)
            {
                var chosen = value.Split(',', StringSplitOptions.TrimEntries).Select(v => field.Options.FirstOrDefault(o => o.Id == v)).ToArray();
                value = chosen.Contains(null) ? throw new ApiError($"{field.Name.English}: no such option", field.Id) : string.Join(", ", chosen.Select(o => o.Name.English));
            }
            items[field.Name.English] = value;
        }
        return File(Visible(me, employeeId), 0, form.Title.English, JObject.FromObject(answers), items);
    }

    // ---- leave ----

    public LeaveTypeModel LeaveType(string id) => LeaveTypes.FirstOrDefault(t => t.Id == id) ?? throw new ApiError("No leave type has this id", "LeaveTypeId");

    public IEnumerable<(Filed Filed, LeaveModel Leave)> Leaves(Account a) =>
        Requests.Where(f => f.Owner == a && f.Model.RequestType == RequestModelType.LeaveRequest).Select(f =>
        {
            DateTime start = (DateTime)f.Body["StartDate"], end = (DateTime)f.Body["EndDate"];
            var type = LeaveType((string)f.Body["LeaveTypeId"]);
            return (f, new LeaveModel
            {
                Id = f.Model.Id, Number = f.Model.Number, LeaveType = type.Name, StartDate = start, EndDate = end,
                TotalDays = CountDays(a, start, end).ActualDaysCount, Status = (LeaveStatus)f.Model.Status, StatusText = f.Model.StatusText,
            });
        });

    static bool Holds(LeaveStatus s) => s is LeaveStatus.Pending or LeaveStatus.Approved;

    public LeaveBalanceModel Balance(Account a, string typeId)
    {
        var type = LeaveType(typeId);
        var used = Leaves(a).Where(l => Holds(l.Leave.Status) && l.Filed.Body.Value<string>("LeaveTypeId") == typeId).Sum(l => l.Leave.TotalDays);
        return new LeaveBalanceModel { LeaveTypeId = type.Id, LeaveTypeName = type.Name, Employee = a.Employee, Balance = a.Balances.GetValueOrDefault(typeId) - used, HideBalance = type.HideBalance };
    }

    /// <summary>Work days and off days between two dates, by the employee's shifts.</summary>
    public DaysCountModel CountDays(Account a, DateTime start, DateTime end)
    {
        if (end.Date < start.Date)
            throw new ApiError("The end date is before the start date", "EndDate");
        var days = Enumerable.Range(0, (end.Date - start.Date).Days + 1).Select(i => Day(a, start.Date.AddDays(i), false)).ToList();
        var work = days.Count(d => d.IsWorkDay);
        return new DaysCountModel { ActualDaysCount = work, OffDaysCount = days.Count - work };
    }

    public LeaveRequestModel FileLeave(Account me, LeaveRequestModel m, MediaModel file)
    {
        var a = Visible(me, m.EmployeeId);
        var type = LeaveType(m.LeaveTypeId);
        if (m.StartDate == null || m.EndDate == null)
            throw new ApiError("The start and end dates are required", m.StartDate == null ? "StartDate" : "EndDate");
        var count = CountDays(a, m.StartDate.Value, m.EndDate.Value).ActualDaysCount;
        if (count == 0)
            throw new ApiError("The leave holds no work day", "EndDate");
        if (!type.HideBalance && count > Balance(a, type.Id).Balance)
            throw new ApiError($"Not enough {type.Name.English} balance for {count} days", "LeaveTypeId");
        if (type.IsRequireAttachment && file == null)
            throw new ApiError("This leave needs an attachment", "file");
        if (type.IsRequireReplacement && string.IsNullOrEmpty(m.ReplacementEmployeeId))
            throw new ApiError("This leave needs a replacement employee", "ReplacementEmployeeId");
        if (Leaves(a).Any(l => Holds(l.Leave.Status) && l.Leave.StartDate.Date <= m.EndDate.Value.Date && m.StartDate.Value.Date <= l.Leave.EndDate.Date))
            throw new ApiError("The dates overlap another leave", "StartDate");
        m.EmployeeId = a.Id;
        var body = JObject.FromObject(m);
        if (file != null)
            body["Attachment"] = JObject.FromObject(file);
        File(me, RequestModelType.LeaveRequest, type.Name.English, body);
        return m;
    }

    // ---- attendance ----

    /// <summary>The employee's shift on a day: a changed shift or day off first, then leave, off days and the assigned shift.</summary>
    public EmployeeShiftModel Day(Account a, DateTime date, bool withLeave = true)
    {
        date = date.Date;
        var changed = ShiftChanges.TryGetValue($"{a.Id}|{date:yyyy-MM-dd}", out var shiftId);
        var shift = Shifts.FirstOrDefault(s => s.Id == (changed ? shiftId : a.ShiftId));
        var leave = withLeave ? Leaves(a).Select(l => l.Leave).FirstOrDefault(l => l.Status == LeaveStatus.Approved && l.StartDate.Date <= date && date <= l.EndDate.Date) : null;
        var day = new EmployeeShiftModel { Employee = a.Employee, Date = date, Name = shift?.Name };
        if (leave != null)
            (day.Status, day.IsLeaveDay, day.LeaveName) = (EmployeeWorkshiftStatusModel.Leave, true, leave.LeaveType);
        else if (changed && shiftId == null || shift != null && !changed && shift.OffDays.Contains(date.DayOfWeek))
            (day.Status, day.IsOffDay, day.IsWorkshiftDayOff) = (EmployeeWorkshiftStatusModel.OffDay, true, changed);
        else if (shift == null)
            day.Status = EmployeeWorkshiftStatusModel.NoWorkshiftAssigned;
        else
            (day.Status, day.IsWorkDay, day.From, day.To) = (EmployeeWorkshiftStatusModel.WorkDay, true, date + shift.StartTime, date + shift.EndTime);
        day.StatusText = Text(day.Status);
        return day;
    }

    /// <summary>A day's attendance worked out from the shift and the punches.</summary>
    public EmployeeAttendanceModel Attendance(Account a, DateTime date)
    {
        var shift = Day(a, date);
        var punches = Punches.Where(p => p.Employee.Id == a.Id && p.Date?.Date == shift.Date).OrderBy(p => p.Date).ToList();
        var m = new EmployeeAttendanceModel
        {
            Date = shift.Date, Employee = a.Employee, Workshift = shift, IsOffDay = shift.IsOffDay, IsLeaveDay = shift.IsLeaveDay,
            FirstCheckIn = punches.FirstOrDefault(p => p.Event == PunchEvent.CheckIn)?.Date,
            LastCheckOut = punches.LastOrDefault(p => p.Event == PunchEvent.CheckOut)?.Date,
            TotalShiftDuration = shift.IsWorkDay ? shift.To - shift.From : TimeSpan.Zero,
        };
        bool past = shift.Date < DateTime.Today;
        if (m.FirstCheckIn < m.LastCheckOut)
            m.TotalDuration = m.LastCheckOut.Value - m.FirstCheckIn.Value;
        m.IsMissingCheckIn = m.FirstCheckIn == null && m.LastCheckOut != null;
        m.IsMissingCheckOut = m.FirstCheckIn != null && m.LastCheckOut == null && past;
        if (shift.IsWorkDay)
        {
            (m.IsLate, m.IsEarlyCheckOut) = (m.FirstCheckIn > shift.From, m.LastCheckOut < shift.To);
            m.LateDuration = m.IsLate ? m.FirstCheckIn.Value - shift.From : TimeSpan.Zero;
            m.EarlyCheckOutDuration = m.IsEarlyCheckOut ? shift.To - m.LastCheckOut.Value : TimeSpan.Zero;
            m.IsOvertime = m.TotalDuration > m.TotalShiftDuration;
            m.OvertimeDuration = m.IsOvertime ? m.TotalDuration - m.TotalShiftDuration : TimeSpan.Zero;
            m.RemainingDuration = m.IsOvertime ? TimeSpan.Zero : m.TotalShiftDuration - m.TotalDuration;
            m.HasRemainingDuration = m.RemainingDuration > TimeSpan.Zero && m.LastCheckOut != null;
            m.IsAbsent = punches.Count == 0 && past;
        }
        m.Status = shift.Status == EmployeeWorkshiftStatusModel.NoWorkshiftAssigned ? EmployeeAttendanceStatusModel.NoShiftAssigned
            : m.FirstCheckIn != null && m.LastCheckOut != null ? EmployeeAttendanceStatusModel.Attended
            : punches.Count > 0 ? past ? EmployeeAttendanceStatusModel.InComplete : EmployeeAttendanceStatusModel.AttendanceRecorded
            : !shift.IsWorkDay ? EmployeeAttendanceStatusModel.NotRequired
            : past ? EmployeeAttendanceStatusModel.Absent
            : DateTime.Now < shift.From ? EmployeeAttendanceStatusModel.ShiftNotStarted : EmployeeAttendanceStatusModel.AttendanceNotRecorded;
        m.StatusText = Text(m.Status);
        return m;
    }

    public static IEnumerable<DateTime> Dates(DateTime? from, DateTime? to)
    {
        DateTime start = (from ?? DateTime.Today).Date, end = (to ?? start).Date;
        if (end < start)
            throw new ApiError("The end date is before the start date", "To");
        return Enumerable.Range(0, (end - start).Days + 1).Select(i => start.AddDays(i));
    }

    static double Meters(double lat1, double lon1, double lat2, double lon2)
    {
        double rad(double d) => d * Math.PI / 180;
        var h = Math.Pow(Math.Sin(rad(lat2 - lat1) / 2), 2) + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Pow(Math.Sin(rad(lon2 - lon1) / 2), 2);
        return 2 * 6371000 * Math.Asin(Math.Sqrt(h));
    }

    public LocationModel Inside(double lat, double lon) =>
        Locations.FirstOrDefault(l => Meters(lat, lon, l.Latitude, l.Longitude) <= l.CheckInMaxDistance);

    public AttendanceRecordModel Punch(Account a, PunchEvent e, double lat, double lon)
    {
        var p = new AttendanceRecordModel { Id = NewId(), Employee = a.Employee, Date = DateTime.Now, Event = e, Latitude = lat, Longitude = lon };
        Punches.Add(p);
        return p;
    }

    public AttendanceRecordModel PunchAt(Account a, PunchModel m) =>
        Inside(m.Latitude, m.Longitude) != null ? Punch(a, m.Event, m.Latitude, m.Longitude)
        : throw new ApiError($"You are {Locations.Min(l => Meters(m.Latitude, m.Longitude, l.Latitude, l.Longitude)):0} m from the nearest work location", "Latitude");

    /// <summary>The employee whose registered face is this image; faces are compared byte for byte.</summary>
    public Account Recognise(MediaModel image) =>
        image?.FileBytes is not { Length: > 0 } bytes ? throw new ApiError("The face image is required", "Image")
        : Accounts.FirstOrDefault(a => a.Face != null && a.Face.AsSpan().SequenceEqual(bytes)) ?? throw new ApiError("No employee has this face", "Image");

    public static DateTime? ParseDate(string text) =>
        DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) || DateTime.TryParse(text, out d) ? d : null;
}
