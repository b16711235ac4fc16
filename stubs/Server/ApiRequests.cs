// Stands in for the app's backend server: requests, decisions, dynamic request forms, leave and memo endpoints.
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Newtonsoft.Json.Linq;

namespace Stubs.Server;

public static partial class Api
{
    static void MapRequests(WebApplication app, Store s)
    {
        app.MapGet("/Request/Get", (HttpContext c, string id) => Json(s.View(Me(c), s.Request(id))));
        app.MapPost("/Request/Get", async Task<IResult> (HttpContext c) => Json(s.Act(Me(c), await Body<RequestTriggerModel>(c))));
        app.MapPost("/decision/trigger", async Task<IResult> (HttpContext c) => Json(s.Act(Me(c), await Body<WorkflowTriggerModel>(c))));
        app.MapGet("/decision/trigger/{id}/type/{type}", (HttpContext c, string id, string type) =>
        {
            var d = s.Decision(Me(c), id);
            return Enum.TryParse<DecisionModelType>(type, true, out var t) && t == d.DecisionType ? Json(d) : throw new ApiError("The decision is not of this type", "type", 404);
        });

        app.MapGet("/request/{id}", (string id) => Json(s.Form(id)));
        app.MapPost("/request", async (HttpContext c) =>
        {
            var m = await Body<ApplyDynamicRequestModel>(c);
            var answers = (m.Responses ?? []).ToDictionary(r => r.FieldId, r => r.Value ?? r.File?.FullFileName);
            var id = s.FileDynamic(Me(c), m.RequestTypeId, null, answers).Model.Id;
            m.Responses?.ForEach(r => r.RequestId = id);
            return Json(m);
        });
        app.MapGet("/request/suggest-departments", (string input, int pageIndex, int pageSize) => Json(Page(s.Departments.Where(d => Matches(input, d.Name)).Select(d => new DepartmentModel
        {
            Id = d.Id, Name = d.Name, Company = s.Companies.FirstOrDefault(x => x.Id == d.CompanyId)?.CompanyName, Manager = s.Accounts.FirstOrDefault(a => a.Id == d.ManagerId)?.Employee,
        }), new SearchModel { PageNumber = pageIndex, PageSize = pageSize })));
        app.MapGet("/request/suggest-companies", (string input, int pageIndex, int pageSize) => Json(Page(s.Companies.Where(x => Matches(input, x.CompanyName))
            .Select(x => new DepartmentModel { Id = x.Id, Name = x.CompanyName, Company = x.CompanyName }), new SearchModel { PageNumber = pageIndex, PageSize = pageSize })));
        app.MapGet("/request/suggest-employees", (string input, int pageIndex, int pageSize) =>
            Json(Page(Employees(s.Accounts, input), new SearchModel { PageNumber = pageIndex, PageSize = pageSize })));
        app.MapGet("/self/requests/dynamic/dynamicForm/{typeId}", (string typeId) =>
        {
            var form = s.Form(typeId);
            return Json(new DynamicFormDto
            {
                DynamicRequestTypeId = form.Id, Title = form.Title.English,
                Fields = form.Fields.OrderBy(f => f.Order).Select(f => new DynamicFieldDto
                {
                    Id = f.Id, Name = f.Name.English, StepName = f.Step?.Title.English, FieldType = f.Type, Placeholder = f.Validation?.Message?.English,
                    Options = f.Options?.Select(o => new DynamicRequestOptionDto { Id = o.Id, Name = o.Name.English }).ToList(),
                }).ToList(),
            });
        });
        app.MapPost("/self/requests/dynamic/start", async (HttpContext c) =>
        {
            var m = await Body<DynamicRequestSubmitDto>(c);
            var answers = (m.Fields ?? []).ToDictionary(f => f.DynamicFieldId, f =>
                f.Selections?.Count > 0 ? string.Join(",", f.Selections) : f.Value?.ToString() ?? f.File?.FullFileName ?? f.Image?.FullFileName ?? f.FileId ?? f.ImageId);
            s.FileDynamic(Me(c), m.DynamicRequestTypeId, m.EmployeeId, answers);
            return Json(m);
        });

        var leave = app.MapGroup("/Leave");
        leave.MapGet("GetLeaveByType", (HttpContext c, string employeeId) =>
        {
            s.Visible(Me(c), employeeId);
            return Json(s.LeaveTypes);
        });
        leave.MapGet("GetEmployeeLeaveBalance", (HttpContext c, string leaveTypeId, string employeeId) => Json(s.Balance(s.Visible(Me(c), employeeId), leaveTypeId)));
        leave.MapGet("GetEmployeeLeaveBalances", (HttpContext c, string employeeId) =>
        {
            var a = s.Visible(Me(c), employeeId);
            return Json(s.LeaveTypes.Select(t => s.Balance(a, t.Id)));
        });
        leave.MapPost("GetEmployeeLeaveCount", async (HttpContext c) =>
        {
            var m = await Body<LeaveRequestModel>(c);
            var type = s.LeaveType(m.LeaveTypeId);
            if (m.StartDate == null || m.EndDate == null)
                throw new ApiError("The start and end dates are required", m.StartDate == null ? "StartDate" : "EndDate");
            var count = s.CountDays(s.Visible(Me(c), m.EmployeeId), m.StartDate.Value, m.EndDate.Value);
            (count.LeaveType, count.HolidayLeaveDaysCount) = (type, type.HolidayLeaveDaysCount);
            return Json(count);
        });
        leave.MapPost("SaveRequest", async (HttpContext c) =>
        {
            var form = await c.Request.ReadFormAsync();
            string field(params string[] names) => names.Select(n => form[n].ToString()).FirstOrDefault(v => v != "");
            var m = new LeaveRequestModel
            {
                LeaveTypeId = field("typeId", "LeaveTypeId"), StartDate = Store.ParseDate(field("from", "StartDate")), EndDate = Store.ParseDate(field("to", "EndDate")),
                ReplacementEmployeeId = field("replacementEmployeeId"), EmployeeId = field("employeeId"), Note = field("note"),
                IsRequestAdvancedSalary = bool.TryParse(field("isRequestAdvancedSalary"), out var advance) && advance,
                ExitAndReturnVisa = bool.TryParse(field("exitAndReturnVisa"), out var visa) && visa,
                ExitEntryVisaType = Enum.TryParse<ExitEntryVisaType>(field("exitEntryVisaType"), out var visaType) ? visaType : default,
                ExitEntryVisaDuration = Enum.TryParse<ExitEntryVisaDuration>(field("exitEntryVisaDuration"), out var duration) ? duration : default,
            };
            var file = form.Files.FirstOrDefault();
            using var bytes = new MemoryStream();
            await (file?.CopyToAsync(bytes) ?? Task.CompletedTask);
            return Json(s.FileLeave(Me(c), m, file == null ? null : new MediaModel { FullFileName = file.FileName, ContentType = file.ContentType, FileBytes = bytes.ToArray() }));
        });

        var memo = app.MapGroup("/Memo");
        memo.MapGet("GetById", (HttpContext c, string id) => Json(s.MemosOf(Me(c)).FirstOrDefault(m => m.Id == id) ?? throw new ApiError("No memo has this id", "id", 404)));
        memo.MapPost("MarkRead", (HttpContext c, string id) =>
        {
            var found = s.MemosOf(Me(c)).Any(m => m.Id == id);
            if (found)
                s.MemosRead.Add($"{Me(c).Id}|{id}");
            s.Dismiss(Me(c), id);
            return Json(found);
        });
        memo.MapPost("Search", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(s.MemosOf(Me(c)).Where(m => Matches(q.Keyword, m.Title, m.Body)), q));
        });
    }

    /// <summary>A self-service form: the body is checked for its required fields and filed as a request.</summary>
    static void Self<T>(WebApplication app, Store s, string path, RequestModelType type, string name, params string[] required) =>
        app.MapPost("/self/requests/" + path, async (HttpContext c) =>
        {
            var m = await Body<T>(c);
            s.File(Me(c), type, name, JObject.FromObject(m), required);
            return Json(m);
        });

    static void MapSelfService(WebApplication app, Store s)
    {
        Self<BenefitDisbursementModel>(app, s, "benefits", 0, "Benefit disbursement", "BenefitId");
        Self<ChangeLeaveRequestModel>(app, s, "leaveBalanceChange", 0, "Day off change", "DayOff", "WorkDay");
        Self<CourseModel>(app, s, "courses", RequestModelType.CourseRequest, "Course", "Title", "CountryId", "From", "To");
        Self<FixationSalaryModel>(app, s, "fixation/salary", 0, "Salary fixation", "Notes");
        Self<GrievanceModel>(app, s, "grievances/new", RequestModelType.Grievance, "Grievance", "DepartmentId", "Subject", "Description");
        Self<LoanModel>(app, s, "loans", RequestModelType.LoanRequest, "Loan", "Amount", "NumberOfMonths", "StartDate");
        Self<MissingPunchModel>(app, s, "attendance/missingPunch", 0, "Missing punch", "Date", "Time");
        Self<OutOfOfficeModel>(app, s, "attendance/outOfOffice", RequestModelType.OutOfOffice, "Out of office", "Date", "From", "To");
        Self<OvertimeModel>(app, s, "attendance/overtime", RequestModelType.OvertimeRequest, "Overtime", "Date", "From", "To");
        Self<PerdiemModel>(app, s, "expense/perdiem", RequestModelType.BusinessTrip, "Per diem", "CountryId", "From", "To");
        Self<PurchaseModel>(app, s, "expense/purchase", 0, "Purchase", "Date", "PurchaseReason", "Amount");
        Self<RemoteWorkRequestModel>(app, s, "attendance/remoteWork", 0, "Remote work", "Date");
        Self<ResignationModel>(app, s, "resignation", 0, "Resignation", "Date");
        Self<SalaryLetterModel>(app, s, "letters/salary", RequestModelType.SalaryLetter, "Salary letter", "DirectedTo");
        Self<TravelTicketModel>(app, s, "travelTicket", RequestModelType.DependantTravelTickets, "Travel ticket", "DepartureId", "ArrivalId", "DepartureDate");
        Self<WorkShiftRequestModel>(app, s, "attendance/workShiftChange", 0, "Work shift change", "WorkShiftId", "From", "To");
        app.MapPost("/self/requests/excuse", async (HttpContext c) =>
        {
            var m = await Body<ExcuseModel>(c);
            var left = ExcuseLeft(s, s.Visible(Me(c), m.EmployeeId), m.Date);
            if (m.To - m.From is { } span && span.TotalHours > left)
                throw new ApiError($"Only {left:0.#} excuse hours are left this month", nameof(m.To));
            var filed = s.File(Me(c), RequestModelType.ShortLeave, "Excuse", JObject.FromObject(m), "ExcuseTypeId", "Date", "From", "To");
            filed.Model.Items.Remove(nameof(m.EmployeeAdUsername));
            m.Id = filed.Model.Id;
            return Json(m);
        });
        // A filed excuse takes a file uploaded apart (/media): its id links the file to the request.
        app.MapPut("/self/requests/excuse/{id}", async (HttpContext c, string id) =>
        {
            var m = await Body<ExcuseModel>(c);
            var f = s.Request(id);
            s.View(Me(c), f);
            if (f.Model.RequestType != RequestModelType.ShortLeave)
                throw new ApiError("The request is not an excuse", "id");
            if (!string.IsNullOrEmpty(m.AttachmentId))
            {
                var file = s.Media.TryGetValue(m.AttachmentId, out var media) ? media : throw new ApiError("No file has this id", nameof(m.AttachmentId));
                f.Body[nameof(m.AttachmentId)] = m.AttachmentId;
                f.Model.Items["Attachment"] = file.FullFileName;
            }
            m.Id = id;
            return Json(m);
        });
        app.MapPost("/media", async (HttpContext c) =>
        {
            var m = await Body<MediaModel>(c);
            if (m.FileBytes is not { Length: > 0 })
                throw new ApiError("The file is empty", nameof(m.FileBytes));
            var id = Store.NewId();
            s.Media[id] = m;
            return Json(new UploadResultModel { Succeeded = true, Id = id });
        });
        // The id is the excuse type's (IEssService.GetExcuseBalance); the month's hours are shared by every type.
        app.MapGet("/self/requests/excuse/summary/{id}/{date}", (HttpContext c, string id, string date) =>
            Json(new ExcuseBalanceModel { Balance = ExcuseLeft(s, Me(c), Store.ParseDate(date) ?? throw new ApiError("The date is not valid", "date")) }));
        app.MapGet("/self/requests/excuse/types", () => Json(s.ExcuseTypes));
        app.MapGet("/self/requests/org/benefits", () => Json(s.Benefits));
        app.MapGet("/self/requests/org/dependants", (HttpContext c, string employeeId) => Json(s.Visible(Me(c), employeeId).Dependants));

        var dropdown = app.MapGroup("/mobile/dropdown");
        dropdown.MapGet("GetMyOrganisation/{all}", (bool all) => Json(all ? s.Departments.Select(d => new GrievanceDepartmentModel
        {
            Id = d.Id, DepartmentName = d.Name, CompanyName = s.Companies.FirstOrDefault(x => x.Id == d.CompanyId)?.CompanyName,
        }) : s.Companies));
        dropdown.MapGet("Grievance/departments", (string businessUnit) => Json(s.Departments.Where(d => string.IsNullOrEmpty(businessUnit) || d.CompanyId == businessUnit)
            .Select(d => new GrievanceDepartmentModel { Id = d.Id, DepartmentName = d.Name, CompanyName = s.Companies.FirstOrDefault(x => x.Id == d.CompanyId)?.CompanyName })));
        dropdown.MapGet("Self/Services", () => Json(s.SelfServices.Where(x => x.EnabledMobile).OrderBy(x => x.Order)));
        dropdown.MapGet("travelTicket/countriesAndCities", () => Json(s.Countries));
        dropdown.MapGet("travelTicket/citys", () => Json(s.Cities));
        dropdown.MapPost("travelTicket/airport/search", async (HttpContext c) =>
        {
            var q = await Body<SearchModel>(c);
            return Json(Page(s.Airports.Where(a => Matches(q.Keyword, new(a.Name, a.Name), new(a.Id, a.Id))), q));
        });
    }

    /// <summary>Excuse hours left in the month of the date: the monthly allowance less pending and approved excuses.</summary>
    static double ExcuseLeft(Store s, Account a, DateTime date) => s.ExcuseHoursPerMonth - s.Requests
        .Where(f => f.Owner == a && f.Model.RequestType == RequestModelType.ShortLeave && f.Model.Status is RequestModelStatus.Pending or RequestModelStatus.Approved)
        .Select(f => f.Body.ToObject<ExcuseModel>())
        .Where(e => e.Date.Year == date.Year && e.Date.Month == date.Month)
        .Sum(e => (e.To - e.From)?.TotalHours ?? 0);
}
