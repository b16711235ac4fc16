using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Sends JSON requests and maps failed replies to typed exceptions.
    /// </summary>
    public class BaseService
    {
        public const string JSON_MEDIA_TYPE = "application/json";
        protected IAppConfig _config;
        protected string _baseUrl;
        protected HttpClient _client;
        protected readonly ITokenProvider _token;

        public BaseService(IAppConfig config,
            ITokenProvider token)
        {
            _config = config;
            _token = token;
        }

        /// <summary>
        /// Builds a new client on every call, so the message id is fresh per call; must run before
        /// GetResponse or PostResponse.
        /// </summary>
        protected void SetHeaders(DeviceModel device)
        {
            _client = new HttpClient();
            _client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(JSON_MEDIA_TYPE));
            _client.DefaultRequestHeaders.Add(Constants.X_API_VERSION, _config.ApiVersion);
            _client.DefaultRequestHeaders.Add(Constants.X_MESSAGE_ID, Guid.NewGuid().ToString());
            // The device travels as a JSON string in one header.
            _client.DefaultRequestHeaders.Add(Constants.X_DEVICE, JsonConvert.SerializeObject(device));

            SetToken();
        }

        private void SetToken()
        {
            // Relies on CheckTokenAsync having set User.
            if (_token.User.Identity.IsAuthenticated)
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _token.Value);
        }

        protected async Task<T> ParseResponse<T>(HttpResponseMessage response)
            where T : class, new()
        {
            var jsonString = await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
            {
                // An empty success body yields a new T rather than null.
                return String.IsNullOrWhiteSpace(jsonString)
                    ? new T()
                    : JsonConvert.DeserializeObject<T>(jsonString);
            }

            // A 401 turns into UnAuthorizedException; every other failure becomes a
            // BusinessException with validation errors.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                throw new UnAuthorizedException((await ParseErrorMessage(response)).Message);

            throw new BusinessException(await ParseErrorMessage(response));
        }

        protected async Task<ErrorModel> ParseErrorMessage(HttpResponseMessage response)
        {
            var jsonString = await response.Content.ReadAsStringAsync();
            // Falls back to a fixed general error message when the body is empty.
            if (response.IsSuccessStatusCode || String.IsNullOrWhiteSpace(jsonString))
                return new ErrorModel() { Message = "Genel bir hata oluştu, lütfen daha sonra tekrar deneyin." };

            return JsonConvert.DeserializeObject<ErrorModel>(jsonString);
        }

        protected async Task<HttpResponseMessage> GetResponse(string url)
        {
            return await SendRequest(_client.GetAsync(url)).ConfigureAwait(false);
        }

        protected async Task<HttpResponseMessage> PostResponse(string url, HttpContent content)
        {
            return await SendRequest(_client.PostAsync(url, content));
        }

        private async Task<HttpResponseMessage> SendRequest(Task<HttpResponseMessage> action)
        {
            try
            {
                // Awaiting here lets transport exceptions from the started task be caught and
                // wrapped.
                var response = await action.ConfigureAwait(false);
                return response;
            }
            catch (Exception ex)
            {
                // Every send failure, including timeouts and cancellation, surfaces as
                // ConnectionException.
                throw new ConnectionException(ex.Message, ex);
            }
        }

        protected StringContent BuildBody(object buildBody)
        {
            return new StringContent(JsonConvert.SerializeObject(buildBody), 
                Encoding.UTF8, JSON_MEDIA_TYPE);
        }
    }
}
