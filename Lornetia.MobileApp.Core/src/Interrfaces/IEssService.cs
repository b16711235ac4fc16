using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    /// <summary>
    /// Contract for the self-service calls: reference lists, balances and HR request submissions.
    /// Each Request method takes the filled model and returns a model of the same type.
    /// </summary>
    public interface IEssService
    {
        /// <summary>
        /// The NoInlining attribute on interface members has no effect on callers; any effect would
        /// come from implementations carrying their own attributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<SearchResultModel<AirportModel[]>> SearchAirports(SearchModel search);

        /// <summary>
        /// The employee id defaults to an empty string rather than null, so implementations must
        /// treat empty as the "no id given" case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<BenefitModel[]> GetBenefits(string employeeId = "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<List<SelfServiceModel>> GetAvailableSercvices();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<CountryModel[]> GetCountries();

        /// <summary>
        /// Same empty-string default for the employee id as GetBenefits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<DependantModel[]> GetDependants(string employeeId = "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ExcuseTypeModel[]> GetExcuseTypes();

        /// <summary>
        /// Balance is asked for one excuse type id as of a given date, so the same id can give
        /// different results for different dates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ExcuseBalanceModel> GetExcuseBalance(string id, DateTime date);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<BenefitDisbursementModel> RequestBenefitDisbursement(BenefitDisbursementModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<BenefitDisbursementModel> AssignBenefitDisbursementAsync(BenefitDisbursementModel model) => RequestBenefitDisbursement(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ExcuseModel> RequestExcuse(ExcuseModel model);

        /// <summary>
        /// The excuse filed (RequestExcuse), answered without throwing: a refusal comes back failed with
        /// the server's message; the filed excuse carries the id the server gave it.
        /// </summary>
        Task<ServiceResponse<ExcuseModel>> InsertExcuseAsync(ExcuseModel model);

        /// <summary>
        /// A filed excuse (by its id) linked to the file uploaded apart (its AttachmentId), answered
        /// without throwing.
        /// </summary>
        Task<ServiceResponse<ExcuseModel>> UpdateExcuseAsync(ExcuseModel model);

        /// <summary>
        /// A file uploaded apart, answered without throwing; the answer's Result is never null: its
        /// Succeeded says whether the server kept the file, its Id names it.
        /// </summary>
        Task<ServiceResponse<UploadResultModel>> AddMediaAsync(MediaModel media);

        /// <summary>
        /// The employees whose name holds the filter's (SearchEmployeesAsync).
        /// </summary>
        async Task<ServiceResponse<EmployeeModel[]>> GetEmployeesListAsync(EmployeeFilterModel filter) => new() { Succeeded = true, Result = await SearchEmployeesAsync(filter.Name) };

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<LoanModel> RequestLoan(LoanModel model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<MissingPunchModel> RequestMissingPunch(MissingPunchModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<MissingPunchModel> NewRequestAsync(MissingPunchModel model) => RequestMissingPunch(model);

        /// <summary>
        /// A new request of the kind for the moment it is filed for; the caller fills in the rest.
        /// </summary>
        Task<T> GetViewModelAsync<T>(DateTimeOffset timestamp) where T : ITimestamped, new() => Task.FromResult(new T { Timestamp = timestamp.UtcDateTime });

        /// <summary>
        /// The punch events whose shown name holds the text.
        /// </summary>
        Task<PunchEvent[]> GetPunchSummariesAsync(string text) => Task.FromResult(Array.FindAll(Enum.GetValues<PunchEvent>(),
            e => (typeof(PunchEvent).GetField(e.ToString()).GetCustomAttribute<DisplayAttribute>()?.GetName() ?? e.ToString()).Contains(text, StringComparison.OrdinalIgnoreCase)));

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<OutOfOfficeModel> RequestOutOfOffice(OutOfOfficeModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<OutOfOfficeModel> NewRequestAsync(OutOfOfficeModel model) => RequestOutOfOffice(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<OvertimeModel> RequestOverTime(OvertimeModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<OvertimeModel> NewRequestAsync(OvertimeModel model) => RequestOverTime(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<PerdiemModel> RequestPerdiem(PerdiemModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<PerdiemModel> AddPerdiemAsync(PerdiemModel model) => RequestPerdiem(model);

        /// <summary>
        /// The countries whose English or Arabic name holds the text (every country without one).
        /// </summary>
        async Task<CountryModel[]> GetAllCountriesAsync(string text = null) => Array.FindAll(await GetCountries() ?? [], c => Holds(c.Name, text));

        /// <summary>
        /// Whether the English or Arabic name holds the text (any name when there is no text).
        /// </summary>
        private static bool Holds(LocaleString name, string text) =>
            string.IsNullOrEmpty(text) || new[] { name?.English, name?.Arabic }.Any(n => n?.Contains(text, StringComparison.OrdinalIgnoreCase) == true);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ResignationModel> RequestResignation(ResignationModel model);

        /// <summary>
        /// A resignation filed for the employee the model names (RequestResignation).
        /// </summary>
        Task<ResignationModel> AddResignationAsync(ResignationModel model) => RequestResignation(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<SalaryLetterModel> RequestSalaryLetter(SalaryLetterModel model);

        /// <summary>
        /// A salary letter filed for the employee the model names (RequestSalaryLetter).
        /// </summary>
        Task<SalaryLetterModel> AddSalaryLetterAsync(SalaryLetterModel model) => RequestSalaryLetter(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<FixationSalaryModel> RequestFixationSalary(FixationSalaryModel model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<TravelTicketModel> RequestTravelTicket(TravelTicketModel model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<GrievanceModel> RequestGrievance(GrievanceModel model);

        /// <summary>
        /// The grievance filed (RequestGrievance) for the employee the model names, answered without
        /// throwing: a refusal comes back failed with the server's message.
        /// </summary>
        Task<ServiceResponse<GrievanceModel>> InsertGrievanceAsync(GrievanceModel model);

        /// <summary>
        /// The grievance departments (GetGrievanceDepartments) whose English or Arabic name holds the filter's.
        /// </summary>
        async Task<ServiceResponse<GrievanceDepartmentModel[]>> GetGrievanceEventTypesListAsync(RelatedEntityTypeFilterModel filter) =>
            new() { Succeeded = true, Result = Array.FindAll(await GetGrievanceDepartments() ?? [], d => Holds(d.DepartmentName, filter.Name)) };

        /// <summary>
        /// The attachment is optional and defaults to null, so a purchase can be filed without
        /// media.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<PurchaseModel> RequestPurchase(PurchaseModel model, MediaModel attachment = null);

        /// <summary>
        /// The same request filed by a manager: the model names the employee (and carries its attachment).
        /// </summary>
        Task<PurchaseModel> AddPurchaseAsync(PurchaseModel model) => RequestPurchase(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<CourseModel> RequestCourse(CourseModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<CourseModel> AssignCoursesAsync(CourseModel model) => RequestCourse(model);

        /// <summary>
        /// The countries a picker offers for its text (GetAllCountriesAsync).
        /// </summary>
        async Task<SelectableListModel<CountryModel>> ListSelectableCountriesAsync(ListDropdownModel model) => new() { Selectable = await GetAllCountriesAsync(model.SearchText) };

        /// <summary>
        /// The employees the signed-in user may file for whose name holds the text (the first page of the employee search).
        /// </summary>
        Task<EmployeeModel[]> SearchEmployeesAsync(string text);

        /// <summary>
        /// The employees whose name holds the text, as a list (SearchEmployeesAsync).
        /// </summary>
        async Task<List<EmployeeModel>> SerachForemployee(string text) => [.. await SearchEmployeesAsync(text)];

        /// <summary>
        /// The employees a picker offers for its text (SearchEmployeesAsync).
        /// </summary>
        async Task<SelectableListModel<EmployeeModel>> ListSelectableEmployeesAsync(ListDropdownModel model) => new() { Selectable = await SearchEmployeesAsync(model.SearchText) };

        /// <summary>
        /// The employees a manager may pick whose name holds the text; every kind of pick searches the same employees.
        /// </summary>
        Task<EmployeeModel[]> GetEmployeesAsync(string text, EmployeeSelectionTypeEnum type) => SearchEmployeesAsync(text);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<WorkShiftRequestModel> RequestWorkShift(WorkShiftRequestModel model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ChangeLeaveRequestModel> RequestChangeOffDay(ChangeLeaveRequestModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<ChangeLeaveRequestModel> AssignChangeOffDayAsync(ChangeLeaveRequestModel model) => RequestChangeOffDay(model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<RemoteWorkRequestModel> RequestRemoteWork(RemoteWorkRequestModel model);

        /// <summary>
        /// The same request filed by a manager: the model names the employee.
        /// </summary>
        Task<RemoteWorkRequestModel> CreateRemoteWorkRequestAsync(RemoteWorkRequestModel model) => RequestRemoteWork(model);

        /// <summary>
        /// Returns GrievanceDepartmentModel items, the same element type as GetAllDepartments and
        /// GetAllCompanies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<GrievanceDepartmentModel[]> GetGrievanceDepartments();

        /// <summary>
        /// The type id defaults to an empty string, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<DynamicFormDto> GetDynamicRequest(string dynamicRequestTypeId = "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<GrievanceDepartmentModel[]> GetAllDepartments();

        /// <summary>
        /// Companies come back typed as GrievanceDepartmentModel, so callers read them through that
        /// model's members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<GrievanceDepartmentModel[]> GetAllCompanies();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<DynamicRequestSubmitDto> SubmitDynamicRequest(DynamicRequestSubmitDto model);
    }
}
