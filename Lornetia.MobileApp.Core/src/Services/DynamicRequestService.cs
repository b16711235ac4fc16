using Lornetia.MobileApp.Core.Enums;
using Lornetia.MobileApp.Core.Interrfaces;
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
    /// Request service
    /// </summary>
    public class DynamicRequestService : BaseService, IDynamicRequestService
    {
        /// <summary>
        /// Default logger
        /// </summary>
        private readonly ILogger _logger;

        public DynamicRequestService(IAppConfig config, ITokenProvider token, ILogger<DynamicRequestService> logger) : base(config, token)
        {
            _logger = logger;
        }

        /// <summary>
        /// Apply dynamic request
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Apply dynamic model</returns>
        public async Task<ApplyDynamicRequestModel> Apply(ApplyDynamicRequestModel model)
        {
            try
            {
                // The model is posted as a UTF-8 JSON body to the relative "request" path.
                var response = await _httpClient.PostAsync($"request", new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, RequestContentType.ApplicationJSON));

                return await Result<ApplyDynamicRequestModel>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when apply dynamic request");
                // A bare throw keeps the original stack trace, so the caller still gets the
                // exception after it is logged.
                throw;
            }
        }

        /// <summary>
        /// Get request data by id
        /// </summary>
        /// <param name="id">Request ID</param>
        /// <returns>Request data</returns>
        public async Task<RequestTypeDynamicModel> GetRequestTypeById(string id)
        {
            try
            {
                // The id is placed in the path as given.
                var response = await _httpClient.GetAsync($"request/{id}");

                return await Result<RequestTypeDynamicModel>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when get dynamic request data by id");
                throw;
            }
        }

        /// <summary>
        /// Get company suggest
        /// </summary>
        /// <param name="search">Search model</param>
        /// <returns>Result</returns>
        public async Task<SearchResultModel<DepartmentModel[]>> SearchCompanies(SearchModel search)
        {
            try
            {
                // Same query rules as the department lookup below.
                var response = await _httpClient.GetAsync($"request/suggest-companies?input={Uri.EscapeDataString(search.Keyword ?? string.Empty)}&pageIndex={search.PageNumber}&pageSize={search.PageSize}");

                return await Result<SearchResultModel<DepartmentModel[]>>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when triggering workflow");
                throw;
            }
        }

        /// <summary>
        /// Get department suggest
        /// </summary>
        /// <param name="search">Search model</param>
        /// <returns>Result</returns>
        public async Task<SearchResultModel<DepartmentModel[]>> SearchDepartments(SearchModel search)
        {
            try
            {
                // A null Keyword is sent as an empty input value, because Uri.EscapeDataString
                // throws on null. Escaping keeps typed characters from breaking the query string:
                // "R&D" is sent as "R%26D", not as a new parameter.
                var response = await _httpClient.GetAsync($"request/suggest-departments?input={Uri.EscapeDataString(search.Keyword ?? string.Empty)}&pageIndex={search.PageNumber}&pageSize={search.PageSize}");

                return await Result<SearchResultModel<DepartmentModel[]>>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when triggering workflow");
                throw;
            }
        }

        /// <summary>
        /// Get employee suggest
        /// </summary>
        /// <param name="search">Search model</param>
        /// <returns>Result</returns>
        public async Task<SearchResultModel<EmployeeModel[]>> SearchEmployees(SearchModel search)
        {
            try
            {
                // The employee lookup uses the same query rules as the department lookup: null
                // input becomes an empty input value, and the typed text is percent-encoded.
                var response = await _httpClient.GetAsync($"request/suggest-employees?input={Uri.EscapeDataString(search.Keyword ?? string.Empty)}&pageIndex={search.PageNumber}&pageSize={search.PageSize}");

                return await Result<SearchResultModel<EmployeeModel[]>>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when triggering workflow");
                throw;
            }
        }
    }
}
