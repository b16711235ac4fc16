/*
 * Wraps the server's attendance endpoints as async calls that return typed models. Except for
 * ChangeEmployeeWorkshift, each operation exists twice: a short-named member that only forwards to
 * its Async counterpart, which does the work. Every request runs the same steps from BaseService.
 * It fetches an access token, builds the request on a path resolved by GetApiUrl and attaches the
 * token with SetAuthHeaders. Any payload is serialized to UTF-8 JSON and sent through the shared
 * HttpClient. EnsureSuccessStatusCode checks the status before the body is read and parsed.
 * Commands reject a null model, while searches substitute an empty criteria object.
 */
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Services.Common;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Adds only request-building logic; the HttpClient, URL helpers and token handling used by
    /// every method here come from BaseService.
    /// </summary>
    public class AttendanceService : BaseService, Interrfaces.IAttendanceService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// The configuration and token provider are handed straight to BaseService, and nothing
        /// else is set up here.
        /// </summary>
        public AttendanceService(Interrfaces.IAppConfig config, Interrfaces.ITokenProvider token) : base(config, token)
        {
        }

        /// <summary>
        /// Posts the workshift change and returns a new instance parsed from the response body, not
        /// the argument passed in.
        /// </summary>
        public async Task<ChangeWorkshiftModel> ChangeEmployeeWorkshift(ChangeWorkshiftModel model)
        {
            // Checked before the token fetch, so a null model fails at once without any network
            // traffic.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl($"attendance/change-workshift"));
            // Attaches the token fetched above; the request carries no credentials until this
            // runs, so it must come before SendAsync.
            SetAuthHeaders(request, accessToken);

            // ToJson produces the body, and the UTF-8 encoding and application/json media type set
            // the Content-Type header sent with it.
            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            // Runs before the body is read, so an error response goes through the base status
            // check instead of straight into ParseJson.
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // The reply is parsed into ChangeWorkshiftModel, the same type that was sent.
            return resultJson.ParseJson<ChangeWorkshiftModel>();
        }

        /// <summary>
        /// Forwarding alias; both names share one implementation, so changes belong in
        /// FaceRecognitionAsync.
        /// </summary>
        public Task<AttendanceRecordModel> FaceAttendance(FaceRecoginitionModel model) => FaceRecognitionAsync(model);

        /// <summary>
        /// Posts the face-recognition model to attendance/face-recognition and returns the server's
        /// reply as an AttendanceRecordModel.
        /// </summary>
        public async Task<AttendanceRecordModel> FaceRecognitionAsync(FaceRecoginitionModel model)
        {
            // A null model throws before any token is requested.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl($"attendance/face-recognition"));
            SetAuthHeaders(request, accessToken);

            // Same JSON body construction as the other POST calls in this class.
            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            // Status is checked before the attendance record is parsed.
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<AttendanceRecordModel>();
        }

        /// <summary>
        /// Despite its name, this takes both an employee id and a date and simply forwards to
        /// GetByDateAsync.
        /// </summary>
        public Task<EmployeeAttendanceModel> GetById(string employeeId, DateTime date) => GetByDateAsync(employeeId, date);

        /// <summary>
        /// The date is sent as a query parameter in the form yyyy-MM-dd (four-digit year, two-digit
        /// month, two-digit day). Only the calendar day travels, and any time part of date is
        /// dropped. Passing DateTimeExtensions.ENGLISH_CULTURE as the format provider keeps the
        /// device's regional settings out of the formatted text.
        /// </summary>
        public async Task<EmployeeAttendanceModel> GetByDateAsync(string employeeId, DateTime date)
        {
            // Empty strings are rejected as well as null, since either would leave the path
            // segment between attendance/ and the query string blank.
            if (string.IsNullOrEmpty(employeeId))
                throw new ArgumentNullException(nameof(employeeId));

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GetApiUrl($"attendance/{employeeId}?date={date.ToString("yyyy-MM-dd", DateTimeExtensions.ENGLISH_CULTURE)}"));
            // The employee id is placed into the path as given, after the null-or-empty check
            // above.
            SetAuthHeaders(request, accessToken);

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // The reply is a single EmployeeAttendanceModel for that employee and day.
            return resultJson.ParseJson<EmployeeAttendanceModel>();
        }

        /// <summary>
        /// Forwarding alias for GetLocationsAsync.
        /// </summary>
        public Task<LocationModel[]> GetLocations() => GetLocationsAsync();

        /// <summary>
        /// Takes no input, so there is no argument check; it GETs attendance/location and parses
        /// the body as an array of LocationModel.
        /// </summary>
        public async Task<LocationModel[]> GetLocationsAsync()
        {
            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GetApiUrl($"attendance/location"));
            SetAuthHeaders(request, accessToken);

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<LocationModel[]>();
        }

        /// <summary>
        /// Forwarding alias for GetTrackingConfigAsync.
        /// </summary>
        public Task<TrackingConfigModel> GetTrackingConfig() => GetTrackingConfigAsync();

        /// <summary>
        /// Same token-then-GET sequence as GetLocationsAsync; only the path and the result type
        /// differ.
        /// </summary>
        public async Task<TrackingConfigModel> GetTrackingConfigAsync()
        {
            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GetApiUrl($"attendance/tracking-config"));
            SetAuthHeaders(request, accessToken);

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<TrackingConfigModel>();
        }

        /// <summary>
        /// Forwarding alias for PunchAsync.
        /// </summary>
        public Task<AttendanceRecordModel> Punch(PunchModel model) => PunchAsync(model);

        /// <summary>
        /// Posts a punch and, like the face-recognition call, returns the reply as an
        /// AttendanceRecordModel.
        /// </summary>
        public async Task<AttendanceRecordModel> PunchAsync(PunchModel model)
        {
            // A null punch throws before any network call.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl($"attendance/punch"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<AttendanceRecordModel>();
        }

        /// <summary>
        /// Forwarding alias for SearchEmployeeAttendanceAsync.
        /// </summary>
        public Task<SearchResultModel<EmployeeAttendanceModel[]>> SearchAttendance(EmployeeAttendanceSearchModel search) => SearchEmployeeAttendanceAsync(search);

        /// <summary>
        /// Search criteria go in a POST body rather than query parameters, so the whole criteria
        /// object is serialized.
        /// </summary>
        public async Task<SearchResultModel<EmployeeAttendanceModel[]>> SearchEmployeeAttendanceAsync(EmployeeAttendanceSearchModel search)
        {
            // A null search becomes a default-constructed EmployeeAttendanceSearchModel, so
            // passing null still sends a request carrying that object's defaults instead of
            // throwing.
            search = search ?? new EmployeeAttendanceSearchModel();

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl("attendance/search"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(search.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // The reply wraps an array in SearchResultModel, the shape shared by all four search
            // methods here.
            return resultJson.ParseJson<SearchResultModel<EmployeeAttendanceModel[]>>();
        }

        /// <summary>
        /// Forwarding alias for SearchEmployeeWorkshiftAsync.
        /// </summary>
        public Task<SearchResultModel<EmployeeShiftModel[]>> SearchEmployeeWorkshifts(EmployeeWorkshiftSearchModel search) => SearchEmployeeWorkshiftAsync(search);

        public async Task<SearchResultModel<EmployeeShiftModel[]>> SearchEmployeeWorkshiftAsync(EmployeeWorkshiftSearchModel search)
        {
            // Same null-to-default substitution as the attendance search.
            search = search ?? new EmployeeWorkshiftSearchModel();

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl("attendance/search-employee-shift"));
            // Targets attendance/search-employee-shift; the rest of the flow matches the other
            // searches.
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(search.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<SearchResultModel<EmployeeShiftModel[]>>();
        }

        /// <summary>
        /// Forwarding alias for SearchFingerprintAttendanceAsync.
        /// </summary>
        public Task<SearchResultModel<AttendanceRecordModel[]>> SearchFingerprints(FingerprintsSearchModel search) => SearchFingerprintAttendanceAsync(search);

        public async Task<SearchResultModel<AttendanceRecordModel[]>> SearchFingerprintAttendanceAsync(FingerprintsSearchModel search)
        {
            // A null FingerprintsSearchModel is replaced by a fresh default instance.
            search = search ?? new FingerprintsSearchModel();

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl("attendance/search-fingerprint"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(search.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // Fingerprint results come back as AttendanceRecordModel items, the same record type
            // returned by PunchAsync and FaceRecognitionAsync.
            return resultJson.ParseJson<SearchResultModel<AttendanceRecordModel[]>>();
        }

        /// <summary>
        /// Forwarding alias for SearchWorkshiftTypeAsync.
        /// </summary>
        public Task<SearchResultModel<WorkShiftTypeModel[]>> SearchWorkshifts(SearchModel search) => SearchWorkshiftTypeAsync(search);

        /// <summary>
        /// Unlike the other searches, this targets workshift-type/search, outside the attendance
        /// path, and takes the plain SearchModel.
        /// </summary>
        public async Task<SearchResultModel<WorkShiftTypeModel[]>> SearchWorkshiftTypeAsync(SearchModel search)
        {
            // A null search is replaced by a default SearchModel.
            search = search ?? new SearchModel();

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl("workshift-type/search"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(search.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<SearchResultModel<WorkShiftTypeModel[]>>();
        }

        /// <summary>
        /// Forwarding alias for SendHeartbeatAsync.
        /// </summary>
        public Task<HeartbeatResultModel> SendHeartbeat(LocationHeartbeatModel model) => SendHeartbeatAsync(model);

        /// <summary>
        /// Posts a location heartbeat; as with the other commands, a null model throws rather than
        /// being defaulted.
        /// </summary>
        public async Task<HeartbeatResultModel> SendHeartbeatAsync(LocationHeartbeatModel model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetApiUrl($"attendance/heartbeat"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // The reply is parsed as HeartbeatResultModel, a type distinct from the heartbeat that
            // was sent.
            return resultJson.ParseJson<HeartbeatResultModel>();
        }
    }
}
