/*
 * Handles sign-in, device registration, password and account calls against paths resolved by
 * GetAuthUrl. Methods fall into two groups. Some first call GetAccessTokenAsync and attach the
 * token with SetAuthHeaders; others, such as Login, CheckForUpdate, RegisterDevice, RefreshToken,
 * RequestDeviceInfoAsync, ResetPassword and VerifyOtp, are sent without it. Both password logins
 * read device details from Settings, post them with the credentials, and write the returned token
 * back to Settings before returning. Every method except GetEmployee checks the status with
 * EnsureSuccessStatusCode before any body is read.
 */
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Services.Common;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Builds on BaseService, which supplies the HttpClient, GetAuthUrl, token retrieval and the
    /// status check used throughout.
    /// </summary>
    public class AuthService : BaseService, Interrfaces.IAuthService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Configuration and token provider go straight to BaseService; nothing else is set up
        /// here.
        /// </summary>
        public AuthService(Interrfaces.IAppConfig config, Interrfaces.ITokenProvider token) : base(config, token)
        {
        }

        /// <summary>
        /// Posts the password change with the access token and returns the ChangePasswordModel
        /// parsed from the reply.
        /// </summary>
        public async Task<ChangePasswordModel> ChangePassword(ChangePasswordModel model)
        {
            // A null model throws before the token is fetched.
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Get access token
           string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"change-password"));
            SetAuthHeaders(request, accessToken);

            // Serialized with ToJson, like the other model bodies in this class.
            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<ChangePasswordModel>();
        }

        /// <summary>
        /// Needs no access token: the device id and mobile identifier from Settings are put in the
        /// query string, and the POST carries no body.
        /// </summary>
        public async Task<CheckForUpdateModel> CheckForUpdate()
        {
            string deviceId = Settings.DeviceId;
            string mobileUdid = Settings.MobileIdentifier;

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"check-for-update?deviceId={deviceId}&udid={mobileUdid}"));

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            // The status is checked before the update info is parsed.
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<CheckForUpdateModel>();
        }

        /// <summary>
        /// The current user: the one the held token stands for.
        /// </summary>
        public async Task<EmployeeModel> GetEmployee() => await ParseResponse<EmployeeModel>(await HttpClient.GetAsync("Employee"));

        /// <summary>
        /// Unlike GetEmployee, this builds its URL with GetAuthUrl, attaches the token explicitly,
        /// and runs the usual status check.
        /// </summary>
        public async Task<EmployeeModel> GetEmployeeByIdAsync(string id)
        {
            // Null and empty ids are both rejected, since either would leave the employee/ path
            // segment blank.
            if (string.IsNullOrEmpty(id))
                throw new ArgumentNullException(nameof(id));

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the https request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, GetAuthUrl($"employee/{id}"));
            // Attaches the token obtained just above.
            SetAuthHeaders(request, accessToken);

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<EmployeeModel>();
        }

        /// <summary>
        /// Posts the credentials plus device details with no access token, then stores the returned
        /// token in Settings before handing it back.
        /// </summary>
        public async Task<TokenModel> Login(string email, string password)
        {
            // The device values are read from Settings once, at the start, and those values are
            // what the body carries.
            string deviceToken = Settings.DeviceToken;
            string deviceId = Settings.DeviceId;
            string mobileUdid = Settings.MobileIdentifier;

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"login"));

            // An anonymous object is serialized with its property names as JSON keys, so the email
            // goes under the key username, next to password, deviceToken, deviceId and udid.
            string body = JsonConvert.SerializeObject(new { username = email, password = password, deviceToken = deviceToken, deviceId = deviceId, udid = mobileUdid });
            
            StringContent httpContent = new StringContent(body, Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // The token is parsed only after the status check has passed.
            TokenModel token = resultJson.ParseJson<TokenModel>();

            // Store token
            await Task.Run(() =>
            {
                // Runs on a thread-pool thread via Task.Run. Because that task is awaited,
                // Settings already holds the token when Login returns. The token is kept both in
                // Settings.Token and through SaveToken under the email.
                Settings.Token = token;
                Settings.LastestLoginUser = email;
                Settings.Password = password;
                Settings.SaveToken(email, token);
            });

            // The caller gets the same TokenModel instance that was stored.
            return token;
        }

        /// <summary>
        /// Same flow as Login. The only difference in the request body is that deviceToken is sent
        /// as an empty string, and the token is stored in Settings the same way.
        /// </summary>
        public async Task<TokenModel> LoginExternalOnly(string email, string password)
        {
            string deviceToken = Settings.DeviceToken;
            string deviceId = Settings.DeviceId;
            string mobileUdid = Settings.MobileIdentifier;

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"login")); 
            // Keys match Login's body: username, password, deviceToken, deviceId and udid.
            string body = JsonConvert.SerializeObject(new { username = email, password = password, deviceToken = string.Empty, deviceId = deviceId, udid = mobileUdid });
            StringContent httpContent = new StringContent(body, Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            TokenModel token = resultJson.ParseJson<TokenModel>();

            // Store token
            await Task.Run(() =>
            {
                // Same four Settings writes as Login, awaited before the token is returned.
                Settings.Token = token;
                Settings.LastestLoginUser = email;
                Settings.Password = password;
                Settings.SaveToken(email, token);
            });

            return token;
        }

        /// <summary>
        /// Posts the image JSON with the access token to the register endpoint and returns a
        /// TokenModel. Unlike the password logins, it writes nothing to Settings.
        /// </summary>
        public async Task<TokenModel> LoginWithFaceId(MediaModel image)
        {
            // A null image throws before the token is fetched.
            if (image == null)
                throw new ArgumentNullException("image is null");

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the https request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"register"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(image.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<TokenModel>();
        }

        /// <summary>
        /// Sends the device model without an access token and returns the DeviceModel parsed from
        /// the reply.
        /// </summary>
        public async Task<DeviceModel> RegisterDevice(DeviceModel device)
        {
            if (device == null)
                throw new ArgumentNullException("device is null");

            // Create the https request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"register-device"));

            StringContent httpContent = new StringContent(device.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<DeviceModel>();
        }

        /// <summary>
        /// Posts the device with the access token; no response body is read, so success rests only
        /// on the status check.
        /// </summary>
        public async Task Logout(DeviceModel device)
        {
            if (device == null)
                throw new ArgumentNullException("device is null");

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"logout"));
            SetAuthHeaders(request, accessToken);

            StringContent httpContent = new StringContent(device.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);
        }

        /// <summary>
        /// Sends the device without an access token to register-fingerprint and returns the parsed
        /// TokenModel; nothing is written to Settings.
        /// </summary>
        public async Task<TokenModel> RefreshToken(DeviceModel device)
        {
            if (device == null)
                throw new ArgumentNullException("device is null");

            // Create the https request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"register-fingerprint"));

            StringContent httpContent = new StringContent(device.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<TokenModel>();
        }

        /// <summary>
        /// Posts the device model without a token and returns the server's DeviceModel in reply.
        /// </summary>
        public async Task<DeviceModel> RequestDeviceInfoAsync(DeviceModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model is null");

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"request-device-info"));

            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            return resultJson.ParseJson<DeviceModel>();
        }

        /// <summary>
        /// Posts the model to sendresetpasswordcode without a token and returns nothing beyond the
        /// status check.
        /// </summary>
        public async Task ResetPassword(ForgetPasswordModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model is null");

            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"sendresetpasswordcode"));

            StringContent httpContent = new StringContent(model.ToJson(), Encoding.UTF8, "application/json");
            request.Content = httpContent;

            //Send the request
            var response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);
        }

        /// <summary>
        /// Null arguments throw, but empty strings pass both checks; the call is a PUT with the
        /// access token attached.
        /// </summary>
        public async Task UpdatePushNotificationToken(string deviceId, string token)
        {
            if (deviceId == null)
                throw new ArgumentNullException("device is null");
            if (token == null)
                throw new ArgumentNullException("token is null");

            // Get access token
            string accessToken = await GetAccessTokenAsync();

            // Update for employee
            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, GetAuthUrl($"update-employee-device-token"));
            SetAuthHeaders(request, accessToken);

            // The body is a bare JSON string literal, not an object: a token abc is sent as "abc"
            // including the quotes.
            string body = $"\"{token}\"";
            StringContent httpContent = new StringContent(body, Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);
        }

        /// <summary>
        /// Takes no access token and does no null checks; it posts the id and code and returns the
        /// TokenModel from the reply.
        /// </summary>
        public async Task<TokenModel> VerifyOtp(string id, string code)
        {
            // Create the request
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetAuthUrl($"verify-register-code"));

            // Built by concatenation: an id of 42 and code 1234 produce {"id":"42","code":"1234"}.
            var body = "{\"id\"" + $":\"{id}\",\"code\"" + $":\"{code}\"" + "}";
            StringContent httpContent = new StringContent(body, Encoding.UTF8, "application/json");
            request.Content = httpContent;

            // Send the request
            HttpResponseMessage response = await HttpClient.SendAsync(request);
            EnsureSuccessStatusCode(response);

            // Return the result
            string resultJson = await response.Content.ReadAsStringAsync();
            // The token is returned without being stored in Settings, unlike the password logins.
            return resultJson.ParseJson<TokenModel>();
        }
    }
}
