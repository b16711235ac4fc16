/*
 * Posts workflow triggers and fetches decisions over the HTTP client and Result<T> helper
 * inherited from BaseService, which receives the config and token provider in the constructor.
 * Each call logs any exception and rethrows it, so callers still handle the failure.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core.Enums;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Decision service
    /// </summary>
    public class DecisionService : BaseService, IDecisionService
    {
        /// <summary>
        /// Default logger
        /// </summary>
        private readonly ILogger _logger;

        public DecisionService(IAppConfig config, ITokenProvider token, ILogger<DecisionService> logger) : base(config, token)
        {
            _logger = logger;
        }

        /// <summary>
        /// Trigger workflow
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Decision result</returns>
        public async Task<DecisionModel> Fire(WorkflowTriggerModel model)
        {
            try
            {
                // The model is serialized to JSON with Newtonsoft.Json and sent as a UTF-8 body
                // with the shared JSON content type.
                var response = await _httpClient.PostAsync($"decision/trigger", new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, RequestContentType.ApplicationJSON));

                // Result<T> from BaseService produces the returned DecisionModel from the
                // response.
                return await Result<DecisionModel>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when triggering workflow");
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Get decision
        /// </summary>
        /// <param name="id">Decision ID</param>
        /// <param name="type">Request type ID</param>
        /// <returns>Decision</returns>
        public async Task<DecisionModel> GetById(string id, string type)
        {
            try
            {
                // Both values go into the path as given, so id "A1" with type "B" requests
                // decision/trigger/A1/type/B.
                var response = await _httpClient.GetAsync($"decision/trigger/{id}/type/{type}");

                return await Result<DecisionModel>(response);
            }
            catch (Exception e)
            {
                _logger.LogError(0, e, "Error when triggering workflow");
                throw;
            }
        }
    }
}
