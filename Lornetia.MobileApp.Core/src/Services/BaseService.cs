using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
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
        /// The one client of all service styles (also named _httpClient and Http), built on first use.
        /// Its BaseAddress is "{BaseUrl}/"; its handler adds the bearer token and maps failures (see
        /// ErrorMappingHandler).
        /// </summary>
        protected HttpClient HttpClient => _client ??= new HttpClient(new ErrorMappingHandler(this)) { BaseAddress = new Uri(_config.BaseUrl + "/") };
        protected HttpClient _httpClient => HttpClient;
        protected HttpClient Http => HttpClient;

        /// <summary>
        /// First path segment of the Leave, Memo and Request endpoints.
        /// </summary>
        protected string EndpointName { get; set; }

        protected string GetAuthUrl(string path) => $"{_config.BaseUrl}/auth/{path}";

        protected string GetApiUrl(string path) => $"{_config.BaseUrl}/api/{path}";

        protected Task<string> GetAccessTokenAsync() => _token.GetAccessTokenAsync();

        protected void SetAuthHeaders(HttpRequestMessage request, string token)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        /// <summary>
        /// A failed reply has already been mapped by ErrorMappingHandler, so this framework check
        /// passes for every reply that reaches it.
        /// </summary>
        protected void EnsureSuccessStatusCode(HttpResponseMessage response) => response.EnsureSuccessStatusCode();

        /// <summary>
        /// Throws for a failed reply as ParseResponse does; a success passes.
        /// </summary>
        protected async Task HandleResponse(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
                await ParseResponse<object>(response);
        }

        /// <summary>
        /// Every request of every service goes through here: the held token is sent as bearer
        /// (unless the request set its own), a transport failure becomes ConnectionException, a 401
        /// UnAuthorizedException and any other non-2xx a BusinessException with the server's
        /// ErrorModel.
        /// </summary>
        private class ErrorMappingHandler : DelegatingHandler
        {
            private readonly BaseService _service;

            public ErrorMappingHandler(BaseService service) : base(new HttpClientHandler())
            {
                _service = service;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.Headers.Authorization == null && !String.IsNullOrEmpty(_service._token.Value))
                    _service.SetAuthHeaders(request, _service._token.Value);

                var response = await _service.SendRequest(base.SendAsync(request, cancellationToken));
                await _service.HandleResponse(response);
                return response;
            }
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
            // Relies on Load having set User.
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
                throw new UnAuthorizedException((await ParseErrorMessage(response)).Title);

            throw new BusinessException(await ParseErrorMessage(response));
        }

        protected async Task<ErrorModel> ParseErrorMessage(HttpResponseMessage response)
        {
            var jsonString = await response.Content.ReadAsStringAsync();
            // Falls back to a fixed general error message when the body is empty.
            if (response.IsSuccessStatusCode || String.IsNullOrWhiteSpace(jsonString))
                return new ErrorModel() { Title = "Genel bir hata oluştu, lütfen daha sonra tekrar deneyin." };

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

        private async Task<HttpResponseMessage> SendRequest(Task<HttpResponseMessage> pendingResponse)
        {
            try
            {
                // Awaiting here lets transport exceptions from the started task be caught and
                // wrapped.
                var response = await pendingResponse.ConfigureAwait(false);
                return response;
            }
            catch (Exception ex)
            {
                // Every send failure, including timeouts and cancellation, surfaces as
                // ConnectionException.
                throw new ConnectionException(ex.Message, ex);
            }
        }

        protected Task<T> Result<T>(HttpResponseMessage response) where T : class, new() => ParseResponse<T>(response);

        protected StringContent GetContent(object model) => BuildBody(model);

        protected StringContent BuildBody(object model)
        {
            return new StringContent(JsonConvert.SerializeObject(model), 
                Encoding.UTF8, JSON_MEDIA_TYPE);
        }
    }
}
