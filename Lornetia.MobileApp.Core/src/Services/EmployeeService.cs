/*
 * Wraps the backend's employee HTTP endpoints for the mobile app. Each async method sends one GET
 * or POST through the `_httpClient` inherited from `BaseService`, using a relative path under
 * "Employee". A non-success status is passed to `HandleResponse`, and the response body is then
 * deserialized with `ReadAsAsync` into the declared model type. Many public methods are one-line
 * aliases that forward to another method, so both names reach the same endpoint. The search
 * methods post a `SearchModel` serialized by `ToJsonHttpContent` and return a `SearchResultModel`
 * wrapping an array of results.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Implements `IEmployeeService` on top of `BaseService`, which supplies `_httpClient` and
    /// `HandleResponse`; this class keeps no per-call state of its own.
    /// </summary>
    public class EmployeeService : BaseService, IEmployeeService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Only forwards `config` and `token` to `BaseService`, so the client's setup, including
        /// the base address needed to resolve relative paths such as "Employee", is done there.
        /// </summary>
        public EmployeeService(IAppConfig config, ITokenProvider token) : base(config, token)
        {
        }

        /// <summary>
        /// Issues a GET on the bare "Employee" route with no query string and deserializes a single
        /// `EmployeeModel` from the body.
        /// </summary>
        public async Task<EmployeeModel> GetEmployeeInfoAsync(EmployeeModel model)
        {
            var response = await _httpClient.GetAsync($"Employee");
            // Every method follows this pattern: on failure the response goes to `HandleResponse`,
            // and if that returns without throwing, execution continues and the error body is
            // deserialized as the success type.
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<EmployeeModel>();
        }

        /// <summary>
        /// Alias of `FaceAttendance`; both names post to the same "Employee/FaceAttend" endpoint.
        /// </summary>
        public Task<EmployeeModel> AddFaceAttendance(FaceAttendanceModel model) => FaceAttendance(model);

        public async Task<EmployeeModel> FaceAttendance(FaceAttendanceModel model)
        {
            // The face attendance model is sent as JSON content, and the server's `EmployeeModel`
            // reply is returned to the caller.
            var response = await _httpClient.PostAsync($"Employee/FaceAttend", model.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<EmployeeModel>();
        }

        /// <summary>
        /// A null `startDate` leaves the parameter empty, giving a URL such as
        /// "Employee/UpdatePeriodCounter?id=42&amp;startDate=".
        /// </summary>
        public async Task UpdatePeriodCounter(string id, DateTime? startDate)
        {
            // Neither value is URL-escaped. startDate is formatted with the fixed English culture's
            // DateTime.ToString, whatever the device culture, for example "3/5/2024 12:00:00 AM".
            var response = await _httpClient.GetAsync($"Employee/UpdatePeriodCounter?id={id}&startDate={startDate?.ToString(DateTimeExtensions.ENGLISH_CULTURE)}");
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            // The body is read as `object` and discarded, so the returned task completes only
            // after the whole response has been read.
            await response.Content.ReadAsAsync<object>();
        }

        /// <summary>
        /// Alias of `GetPendingOperationBadgeAsync`; both names call
        /// "Employee/GetPendingOperationBadge".
        /// </summary>
        public Task<PendingOperationBadgeModel> GetPendingOperations() => GetPendingOperationBadgeAsync();

        public async Task<PendingOperationBadgeModel> GetPendingOperationBadgeAsync()
        {
            var response = await _httpClient.GetAsync($"Employee/GetPendingOperationBadge");
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<PendingOperationBadgeModel>();
        }

        /// <summary>
        /// Alias of `GetEmployeeList`; both names fetch the full array from
        /// "Employee/GetEmployeeList".
        /// </summary>
        public Task<EmployeeModel[]> GetAllEmployees() => GetEmployeeList();

        public async Task<EmployeeModel[]> GetEmployeeList()
        {
            var response = await _httpClient.GetAsync($"Employee/GetEmployeeList");
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<EmployeeModel[]>();
        }

        /// <summary>
        /// Despite its name, this alias forwards to `GetSchoolEmployeeList` and so calls
        /// "Employee/GetSchoolEmployeeList".
        /// </summary>
        public Task<EmployeeModel[]> GetAllEmployeesWithNoFaceId() => GetSchoolEmployeeList();

        public async Task<EmployeeModel[]> GetSchoolEmployeeList()
        {
            var response = await _httpClient.GetAsync($"Employee/GetSchoolEmployeeList");
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<EmployeeModel[]>();
        }

        /// <summary>
        /// Has no alias and uses its own endpoint, unlike the "no face id" variant, which is routed
        /// through the school list.
        /// </summary>
        public async Task<EmployeeModel[]> GetAllEmployeesWithFaceId()
        {
            var response = await _httpClient.GetAsync($"Employee/GetAllEmployeesWithFaceId");
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<EmployeeModel[]>();
        }

        /// <summary>
        /// Posts the entire `EmployeeModel` as JSON and returns the employee record the server
        /// sends back.
        /// </summary>
        public async Task<EmployeeModel> AddEmployeeFaceRecognition(EmployeeModel model)
        {
            var response = await _httpClient.PostAsync($"Employee/AddFaceRecognition", model.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<EmployeeModel>();
        }

        /// <summary>
        /// Alias of `EmployeePagableQuery`. The `SearchModel` travels in the POST body rather than
        /// the query string, so its paging and filter fields are serialized as JSON.
        /// </summary>
        public Task<SearchResultModel<EmployeeModel[]>> Search(SearchModel search) => EmployeePagableQuery(search);

        public async Task<SearchResultModel<EmployeeModel[]>> EmployeePagableQuery(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/Query", search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<EmployeeModel[]>>();
        }

        /// <summary>
        /// Alias of `DecisionPagableQuery`, which returns decisions from
        /// "Employee/DecisionPagableQuery".
        /// </summary>
        public Task<SearchResultModel<DecisionModel[]>> SearchPendingDecisions(SearchModel search) => DecisionPagableQuery(search);

        public async Task<SearchResultModel<DecisionModel[]>> DecisionPagableQuery(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/DecisionPagableQuery",
                search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<DecisionModel[]>>();
        }

        /// <summary>
        /// Alias of `EmployeePagableQueryCurrentUser`; it targets "Employee/QueryCurrentUser"
        /// rather than the general "Employee/Query".
        /// </summary>
        public Task<SearchResultModel<EmployeeModel[]>> SearchForLeaveReplacement(SearchModel search) => EmployeePagableQueryCurrentUser(search);

        public async Task<SearchResultModel<EmployeeModel[]>> EmployeePagableQueryCurrentUser(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/QueryCurrentUser", search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<EmployeeModel[]>>();
        }

        /// <summary>
        /// Alias of `LeavePagableQuery`, which returns a page of `LeaveModel` results.
        /// </summary>
        public Task<SearchResultModel<LeaveModel[]>> SearchLeaves(SearchModel search) => LeavePagableQuery(search);

        public async Task<SearchResultModel<LeaveModel[]>> LeavePagableQuery(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/LeavePagableQuery",
                search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<LeaveModel[]>>();
        }

        /// <summary>
        /// Alias of `PayslipPagableQuery`, which returns a page of `PayslipModel` results.
        /// </summary>
        public Task<SearchResultModel<PayslipModel[]>> SearchPayslips(SearchModel search) => PayslipPagableQuery(search);

        public async Task<SearchResultModel<PayslipModel[]>> PayslipPagableQuery(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/PayslipPagableQuery",
                search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<PayslipModel[]>>();
        }

        /// <summary>
        /// Alias of `DecisionPagableQueryCurrentUser`. Unlike `SearchPendingDecisions`, it posts to
        /// "Employee/QueryDecisionCurrentUser".
        /// </summary>
        public Task<SearchResultModel<DecisionModel[]>> SearchDecisions(SearchModel search) => DecisionPagableQueryCurrentUser(search);

        public async Task<SearchResultModel<DecisionModel[]>> DecisionPagableQueryCurrentUser(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/QueryDecisionCurrentUser", search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<DecisionModel[]>>();
        }

        /// <summary>
        /// Alias of `RequestPagableQueryCurrentUser`, which posts to
        /// "Employee/QueryRequestCurrentUser".
        /// </summary>
        public Task<SearchResultModel<RequestModel[]>> SearchRequests(SearchModel search) => RequestPagableQueryCurrentUser(search);

        public async Task<SearchResultModel<RequestModel[]>> RequestPagableQueryCurrentUser(SearchModel search)
        {
            var response = await _httpClient.PostAsync("Employee/QueryRequestCurrentUser", search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<RequestModel[]>>();
        }

        /// <summary>
        /// Alias of `RequestPagableQueryAllAssociatedUsers`. The two request searches differ only
        /// in endpoint: the current user's requests versus all associated users' requests.
        /// </summary>
        public Task<SearchResultModel<RequestModel[]>> SearchPendingRequests(SearchModel search) => RequestPagableQueryAllAssociatedUsers(search);

        public async Task<SearchResultModel<RequestModel[]>> RequestPagableQueryAllAssociatedUsers(SearchModel search)
        {
            var response =
                await _httpClient.PostAsync("Employee/QueryRequestAllAssociatedUsers", search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<RequestModel[]>>();
        }

        /// <summary>
        /// Has no alias. Its route ends in the singular "AllAssociatedUser", unlike the plural
        /// "AllAssociatedUsers" used for requests, so the two path strings must each stay exactly
        /// as written.
        /// </summary>
        public async Task<SearchResultModel<ViolationModel[]>> SearchViolations(
            SearchModel search)
        {
            var response =
                await _httpClient.PostAsync("Employee/QueryViolationAllAssociatedUser", search.ToJsonHttpContent());
            if (response.IsSuccessStatusCode == false)
                await HandleResponse(response);

            return await response.Content.ReadAsAsync<SearchResultModel<ViolationModel[]>>();
        }
    }
}
