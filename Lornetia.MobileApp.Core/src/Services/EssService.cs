/*
 * Sends the mobile app's self-service HTTP calls. GET lookups fetch organisation units,
 * departments, services, benefits, countries, dependants, dynamic forms and excuse data. POSTs
 * submit each kind of request model, and one PUT updates an excuse. Most public methods are
 * one-line wrappers that forward to an Async method; that method calls the base class's Http
 * client, deserializes the body with ReadAsJsonAsync on a success status, and otherwise returns
 * null, or an empty result for media uploads. AnswerAsync turns a call into a ServiceResponse that
 * carries an exception's message instead of throwing it. The class also keeps a lazily built
 * EmployeeService that shares this instance's config and token.
 */
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Client for the self-service endpoints. A success status returns the deserialized body; a
    /// failed reply or a transport failure is thrown by Http's handler (see BaseService) before the
    /// status check here, so the null branches are not reached.
    /// </summary>
    public class EssService : BaseService, IEssService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// The config and token go to the base class, which exposes them as _config and _token. The
        /// employee search later reuses both to build its own EmployeeService, so both services
        /// send requests the same way.
        /// </summary>
        public EssService(IAppConfig config, ITokenProvider token) : base(config, token)
        {
        }

        /// <summary>
        /// GetAllDepartments and GetAllCompanies hit the same endpoint and differ only in the flag.
        /// This one sends true, so the request path ends in "/GetMyOrganisation/True".
        /// </summary>
        public Task<GrievanceDepartmentModel[]> GetAllDepartments() => GetMyOrganisationAsync(true);

        /// <summary>
        /// Sends false, so the path ends in "/GetMyOrganisation/False"; the server's reply decides
        /// what the unfiltered and filtered lists contain.
        /// </summary>
        public Task<GrievanceDepartmentModel[]> GetAllCompanies() => GetMyOrganisationAsync(false);

        /// <summary>
        /// Passing String.Empty makes the query "&amp;businessUnit=" with no value, so no unit is
        /// named in the request.
        /// </summary>
        public Task<GrievanceDepartmentModel[]> GetGrievanceDepartments() => GetDepartmentsAsync(String.Empty);

        public async Task<GrievanceDepartmentModel[]> GetMyOrganisationAsync(bool getAll)
        {
            // The bool is interpolated with its ToString form, so the segment is "True" or "False"
            // with a capital letter. The server route must accept that casing.
            var res = await Http.GetAsync($"/mobile/dropdown/GetMyOrganisation/{getAll}");
            if (res.IsSuccessStatusCode)
            {
                return await res.Content.ReadAsJsonAsync<GrievanceDepartmentModel[]>();
            }
            return null;
        }

        public async Task<GrievanceDepartmentModel[]> GetDepartmentsAsync(string business)
        {
            // The query starts with "&" directly after "?", giving "departments?&businessUnit=X".
            // The value is inserted unescaped, so a business unit containing "&", "#" or spaces
            // changes the query the server receives. A null business sends an empty businessUnit
            // value.
            var query = $"&businessUnit={business}";
            var res = await Http.GetAsync($"/mobile/dropdown/Grievance/departments?" + query);
            if (res.IsSuccessStatusCode)
            {
                var departments = await res.Content.ReadAsJsonAsync<GrievanceDepartmentModel[]>();
                return departments;
            }
            return null;
        }

        /// <summary>
        /// The public name is kept as spelled because callers use it. It forwards straight to
        /// GetSelfServicesAsync.
        /// </summary>
        public Task<List<SelfServiceModel>> GetAvailableSercvices() => GetSelfServicesAsync();

        /// <summary>
        /// Unlike the other lookups, this one deserializes into a List rather than an array.
        /// </summary>
        public async Task<List<SelfServiceModel>> GetSelfServicesAsync()
        {
            var res = await Http.GetAsync($"/mobile/dropdown/Self/Services");
            if (res.IsSuccessStatusCode)
            {
                var serices = await res.Content.ReadAsJsonAsync<List<SelfServiceModel>>();
                return serices;
            }
            return null;
        }

        public Task<BenefitModel[]> GetBenefits(string employeeId) => GetBenefitsAsync(employeeId);

        /// <summary>
        /// The employeeId parameter is not part of the request. The server decides whose benefits
        /// to return, presumably from the authenticated session.
        /// </summary>
        public async Task<BenefitModel[]> GetBenefitsAsync(string employeeId)
        {
            var res = await Http.GetAsync($"/self/requests/org/benefits");
            if (res.IsSuccessStatusCode)
            {
                var benefits = await res.Content.ReadAsJsonAsync<BenefitModel[]>();
                return benefits;
            }
            return null;
        }

        /// <summary>
        /// The countries come from the countries-and-cities endpoint, not from a countries-only
        /// route.
        /// </summary>
        public Task<CountryModel[]> GetCountries() => GetCountriesAndServicesAsync();

        /// <summary>
        /// This returns countries from the countries-and-cities endpoint. How the cities are nested
        /// depends on CountryModel.
        /// </summary>
        public async Task<CountryModel[]> GetCountriesAndServicesAsync()
        {
            var res = await Http.GetAsync($"/mobile/dropdown/travelTicket/countriesAndCities");
            if (res.IsSuccessStatusCode)
            {
                return await res.Content.ReadAsJsonAsync<CountryModel[]>();
            }
            return null;
        }

        /// <summary>
        /// The employee id is forwarded unchanged, and an empty id is still sent.
        /// </summary>
        public Task<DependantModel[]> GetDependants(string employeeId) => GetEmployeeDependantsAsync(employeeId);

        /// <summary>
        /// The dependants of the employee named, or of the caller when employeeId is empty.
        /// </summary>
        public async Task<DependantModel[]> GetEmployeeDependantsAsync(string employeeId)
        {
            // The id is inserted unescaped. A null or empty id gives "dependants?employeeId=" with
            // an empty value, and an id containing "&" adds extra query parameters.
            var res = await Http.GetAsync($"/self/requests/org/dependants?employeeId={employeeId}");
            if (res.IsSuccessStatusCode)
            {
                var dependants = await res.Content.ReadAsJsonAsync<DependantModel[]>();
                return dependants;
            }
            return null;
        }

        public Task<DynamicFormDto> GetDynamicRequest(string dynamicRequestTypeId) => GetDynamicMetaModelAsync(dynamicRequestTypeId);

        public async Task<DynamicFormDto> GetDynamicMetaModelAsync(string dynamicRequestTypeId)
        {
            // The id is inserted into the path without escaping. A value containing "/" or "?"
            // changes the route.
            var res = await Http.GetAsync($"/self/requests/dynamic/dynamicForm/{dynamicRequestTypeId}");
            if (res.IsSuccessStatusCode)
            {
                var meta = await res.Content.ReadAsJsonAsync<DynamicFormDto>();
                return meta;
            }
            return null;
        }

        /// <summary>
        /// Forwards both arguments. The date is only used to build the path, not sent as a time of
        /// day.
        /// </summary>
        public Task<ExcuseBalanceModel> GetExcuseBalance(string id, DateTime date) => GetExcuseBalanceAsync(id, date);

        public async Task<ExcuseBalanceModel> GetExcuseBalanceAsync(string id, DateTime date)
        {
            // The date is formatted without zero padding and with a trailing slash, so 5 March
            // 2024 becomes ".../summary/{id}/2024-3-5/". The date is formatted with the fixed English
            // culture, so the Gregorian calendar is used whatever the device culture is.
            var res = await Http.GetAsync($"/self/requests/excuse/summary/{id}/{date.ToString("yyyy-M-d", DateTimeExtensions.ENGLISH_CULTURE)}/");
            if (res.IsSuccessStatusCode)
            {
                return await res.Content.ReadAsJsonAsync<ExcuseBalanceModel>();
            }
            return null;
        }

        public Task<ExcuseTypeModel[]> GetExcuseTypes() => GetExcuseTypesAsync();

        public async Task<ExcuseTypeModel[]> GetExcuseTypesAsync()
        {
            var res = await Http.GetAsync($"/self/requests/excuse/types");
            if (res.IsSuccessStatusCode)
            {
                return await res.Content.ReadAsJsonAsync<ExcuseTypeModel[]>();
            }
            return null;
        }

        /// <summary>
        /// The cities come back as GrievanceDepartmentModel items, so they reuse that model's shape
        /// for this list. The route spelling "citys" and its trailing slash must match the server
        /// exactly.
        /// </summary>
        public async Task<GrievanceDepartmentModel[]> GetTravelTicketCitiesAsync()
        {
            var res = await Http.GetAsync($"/mobile/dropdown/travelTicket/citys/");
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<GrievanceDepartmentModel[]>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Like the other Request wrappers, this adds nothing and returns whatever the Post method
        /// returns, including null on a non-success status.
        /// </summary>
        public Task<BenefitDisbursementModel> RequestBenefitDisbursement(BenefitDisbursementModel model) => PostBenefitRequestAsync(model);

        /// <summary>
        /// Every Post method sends the model through GetContent and returns the server's echoed or
        /// updated copy of the model; a refusal is thrown as BusinessException.
        /// </summary>
        public async Task<BenefitDisbursementModel> PostBenefitRequestAsync(BenefitDisbursementModel model)
        {
            // GetContent builds the request body from the model. The model itself is not changed
            // by this call.
            var res = await Http.PostAsync($"/self/requests/benefits", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<BenefitDisbursementModel>();
                return data;
            }
            return null;
        }

        public Task<ChangeLeaveRequestModel> RequestChangeOffDay(ChangeLeaveRequestModel model) => PostChangeLeaveRequestAsync(model);

        public async Task<ChangeLeaveRequestModel> PostChangeLeaveRequestAsync(ChangeLeaveRequestModel model)
        {
            var res = await Http.PostAsync($"/self/requests/leaveBalanceChange", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ChangeLeaveRequestModel>();
                return data;
            }
            return null;
        }

        public Task<CourseModel> RequestCourse(CourseModel model) => PostCourseRequestAsync(model);

        public async Task<CourseModel> PostCourseRequestAsync(CourseModel model)
        {
            var res = await Http.PostAsync($"/self/requests/courses", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<CourseModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Starts null and is created on the first SearchEmployeesAsync call by the ??= in that
        /// method, then reused by later searches. The search returns null when the employee search
        /// yields null, because of the ?. on Results.
        /// </summary>
        private EmployeeService _employees;

        /// <summary>
        /// The employee service's query (Employee/Query) for the text.
        /// </summary>
        public async Task<EmployeeModel[]> SearchEmployeesAsync(string text)
            => (await (_employees ??= new EmployeeService(_config, _token)).Search(new SearchModel { Keyword = text }))?.Results;

        public Task<ExcuseModel> RequestExcuse(ExcuseModel model) => PostExcuseRequestAsync(model);

        public async Task<ExcuseModel> PostExcuseRequestAsync(ExcuseModel model)
        {
            var res = await Http.PostAsync($"/self/requests/excuse", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ExcuseModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Wraps RequestExcuse in AnswerAsync with no failure value, so a thrown error gives a null
        /// Result. Succeeded only records that nothing was thrown. A null from the non-success
        /// branch would still count as succeeded.
        /// </summary>
        public Task<ServiceResponse<ExcuseModel>> InsertExcuseAsync(ExcuseModel model) => AnswerAsync(() => RequestExcuse(model));

        /// <summary>
        /// Same wrapping as InsertExcuseAsync, but it goes through PutExcuseAsync, so the update is
        /// addressed by the model's Id.
        /// </summary>
        public Task<ServiceResponse<ExcuseModel>> UpdateExcuseAsync(ExcuseModel model) => AnswerAsync(() => PutExcuseAsync(model));

        public async Task<ExcuseModel> PutExcuseAsync(ExcuseModel model)
        {
            // Unlike the other path values in this class, the Id is escaped, so "a b" becomes
            // "a%20b". A null Id becomes empty, leaving the path ".../excuse/" with no id segment.
            var res = await Http.PutAsync($"/self/requests/excuse/{Uri.EscapeDataString(model.Id ?? string.Empty)}", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ExcuseModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Passing a new UploadResultModel as the failure value means a thrown error still yields a
        /// non-null Result. Together with PostMediaAsync's own fallback, callers get an object on
        /// both failure paths.
        /// </summary>
        public Task<ServiceResponse<UploadResultModel>> AddMediaAsync(MediaModel media) => AnswerAsync(() => PostMediaAsync(media), new UploadResultModel());

        public async Task<UploadResultModel> PostMediaAsync(MediaModel media)
        {
            var res = await Http.PostAsync($"/media", GetContent(media));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<UploadResultModel>();
                return data;
            }
            // The one non-success branch in this class that returns an empty model instead of
            // null. It matches the failure value AddMediaAsync passes to AnswerAsync.
            return new UploadResultModel();
        }

        /// <summary>
        /// The call's answer as a ServiceResponse: a thrown failure becomes a failed answer with its
        /// message and the given Result.
        /// </summary>
        private static async Task<ServiceResponse<T>> AnswerAsync<T>(Func<Task<T>> call, T failed = default)
        {
            // Catches every exception type, including cancellation, and reports it only through
            // Message. No exception leaves this method.
            try
            {
                // The await must stay inside the try. Returning call() without awaiting would let
                // an asynchronous failure escape the catch and reach the caller as a faulted task.
                return new ServiceResponse<T> { Succeeded = true, Result = await call() };
            }
            catch (Exception e)
            {
                // Succeeded is left unset here, and Result takes the supplied failure value, which
                // is default(T) unless the caller passes one.
                return new ServiceResponse<T> { Result = failed, Message = e.Message };
            }
        }

        public Task<FixationSalaryModel> RequestFixationSalary(FixationSalaryModel model) => PostFixationSalaryAsync(model);

        public async Task<FixationSalaryModel> PostFixationSalaryAsync(FixationSalaryModel model)
        {
            var res = await Http.PostAsync($"/self/requests/fixation/salary", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<FixationSalaryModel>();
                return data;
            }
            return null;
        }

        public Task<GrievanceModel> RequestGrievance(GrievanceModel model) => PostGrievanceAsync(model);

        /// <summary>
        /// Mirrors InsertExcuseAsync: a thrown failure becomes a response with a null Result and
        /// the exception's message.
        /// </summary>
        public Task<ServiceResponse<GrievanceModel>> InsertGrievanceAsync(GrievanceModel model) => AnswerAsync(() => RequestGrievance(model));

        public async Task<GrievanceModel> PostGrievanceAsync(GrievanceModel model)
        {
            var res = await Http.PostAsync($"/self/requests/grievances/new", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<GrievanceModel>();
                return data;
            }
            return null;
        }

        public Task<LoanModel> RequestLoan(LoanModel model) => PostLoanRequestAsync(model);

        public async Task<LoanModel> PostLoanRequestAsync(LoanModel model)
        {
            var res = await Http.PostAsync($"/self/requests/loans", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<LoanModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Forwards unchanged to the missing-punch POST. Like the other attendance requests, it
        /// posts under "/self/requests/attendance/".
        /// </summary>
        public Task<MissingPunchModel> RequestMissingPunch(MissingPunchModel model) => PostMissingPunchRequestAsync(model);

        public async Task<MissingPunchModel> PostMissingPunchRequestAsync(MissingPunchModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/missingPunch", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<MissingPunchModel>();
                return data;
            }
            return null;
        }

        public Task<OutOfOfficeModel> RequestOutOfOffice(OutOfOfficeModel model) => PostOutOfficeRequestAsync(model);

        public async Task<OutOfOfficeModel> PostOutOfficeRequestAsync(OutOfOfficeModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/outOfOffice", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<OutOfOfficeModel>();
                return data;
            }
            return null;
        }

        public Task<OvertimeModel> RequestOverTime(OvertimeModel model) => PostOvertimeRequestAsync(model);

        public async Task<OvertimeModel> PostOvertimeRequestAsync(OvertimeModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/overtime", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<OvertimeModel>();
                return data;
            }
            return null;
        }

        public Task<PerdiemModel> RequestPerdiem(PerdiemModel model) => PostPerdiemRequestAsync(model);

        public async Task<PerdiemModel> PostPerdiemRequestAsync(PerdiemModel model)
        {
            var res = await Http.PostAsync($"/self/requests/expense/perdiem", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<PerdiemModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// The only submit method that does its own POST instead of delegating to a separate Post
        /// method.
        /// </summary>
        public async Task<PurchaseModel> RequestPurchase(PurchaseModel model, MediaModel attachment = null)
        {
            // The attachment is written onto the caller's model object, so the caller sees the
            // change after the call. A null attachment leaves any existing model.Attachment as it
            // was.
            if (attachment != null)
                model.Attachment = attachment;
            var res = await Http.PostAsync($"/self/requests/expense/purchase", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<PurchaseModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Forwards unchanged. The remote-work POST uses the same attendance route prefix as
        /// overtime and out-of-office.
        /// </summary>
        public Task<RemoteWorkRequestModel> RequestRemoteWork(RemoteWorkRequestModel model) => PostRemoteWorkRequestAsync(model);

        public async Task<RemoteWorkRequestModel> PostRemoteWorkRequestAsync(RemoteWorkRequestModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/remoteWork", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<RemoteWorkRequestModel>();
                return data;
            }
            return null;
        }

        public Task<ResignationModel> RequestResignation(ResignationModel model) => PostResignationRequestAsync(model);

        public async Task<ResignationModel> PostResignationRequestAsync(ResignationModel model)
        {
            var res = await Http.PostAsync($"/self/requests/resignation", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ResignationModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Forwards unchanged to the salary-letter POST under "/self/requests/letters/".
        /// </summary>
        public Task<SalaryLetterModel> RequestSalaryLetter(SalaryLetterModel model) => PostSalaryLetterAsync(model);

        public async Task<SalaryLetterModel> PostSalaryLetterAsync(SalaryLetterModel model)
        {
            var res = await Http.PostAsync($"/self/requests/letters/salary", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<SalaryLetterModel>();
                return data;
            }
            return null;
        }

        public Task<TravelTicketModel> RequestTravelTicket(TravelTicketModel model) => PostTravelTicketRequestAsync(model);

        public async Task<TravelTicketModel> PostTravelTicketRequestAsync(TravelTicketModel model)
        {
            var res = await Http.PostAsync($"/self/requests/travelTicket", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<TravelTicketModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Forwards unchanged to the work-shift-change POST under "/self/requests/attendance/".
        /// </summary>
        public Task<WorkShiftRequestModel> RequestWorkShift(WorkShiftRequestModel model) => PostWorkShiftRequestAsync(model);

        public async Task<WorkShiftRequestModel> PostWorkShiftRequestAsync(WorkShiftRequestModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/workShiftChange", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<WorkShiftRequestModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// The public name matches what the call does; the Async method it calls carries the
        /// mismatched name.
        /// </summary>
        public Task<SearchResultModel<AirportModel[]>> SearchAirports(SearchModel search) => SearchOrganizationAnnouncementsAsync(search);

        /// <summary>
        /// Despite the method name, this posts the search model to the airport search endpoint and
        /// returns a page of airports.
        /// </summary>
        public async Task<SearchResultModel<AirportModel[]>> SearchOrganizationAnnouncementsAsync(SearchModel search)
        {
            // The search criteria travel in the POST body rather than the query string. The reply
            // is a SearchResultModel wrapping an array of airports.
            var res = await Http.PostAsync($"/mobile/dropdown/travelTicket/airport/search", GetContent(search));
            if (res.IsSuccessStatusCode)
            {
                var searchResult = await res.Content.ReadAsJsonAsync<SearchResultModel<AirportModel[]>>();
                return searchResult;
            }
            return null;
        }

        /// <summary>
        /// Forwards unchanged. The reply is deserialized back into the same DynamicRequestSubmitDto
        /// type that was sent.
        /// </summary>
        public Task<DynamicRequestSubmitDto> SubmitDynamicRequest(DynamicRequestSubmitDto model) => PostDynamicRequestAsync(model);

        public async Task<DynamicRequestSubmitDto> PostDynamicRequestAsync(DynamicRequestSubmitDto model)
        {
            // This path has no leading slash, unlike every other call in this class. With an
            // HttpClient BaseAddress it is resolved relative to the base path rather than from the
            // host root, so the two forms only hit the same URL when the base address ends at the
            // host or with a trailing slash.
            var res = await Http.PostAsync($"self/requests/dynamic/start", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                return await res.Content.ReadAsJsonAsync<DynamicRequestSubmitDto>();
            }
            return null;
        }
    }
}
