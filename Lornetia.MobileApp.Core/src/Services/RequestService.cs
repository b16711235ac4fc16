/*
 * Fetches a single request from the server's Request endpoint and decodes the reply JSON into a
 * RequestModel through ReadAsAsync. It fetches either by id and type in a GET query or by posting
 * a trigger model. The constructor's EndpointName gives both paths their "Request/" prefix.
 */
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    public class RequestService : BaseService, IRequestService
    {
        private ILogger _logger;

        public RequestService(IAppConfig config, ITokenProvider token) : base(config, token)
        {
            EndpointName = "Request";
        }

        async Task<RequestModel> IRequestService.GetById(string id, string type)
        {
            // The id and type go unencoded into the query.
            var url = $"{EndpointName}/Get?id={id}&type={type}";
            var response = await this.HttpClient.GetAsync(url);
           
            // A body that is not valid JSON makes Json.NET throw here instead of returning a
            // model.
            var content = await response.Content.ReadAsAsync<RequestModel>();

            return content;
        }

        async Task<RequestModel> IRequestService.Fire(RequestTriggerModel model)
        {
            var url = $"{EndpointName}/Get";
            // The trigger model is posted to the same path that GetById reads with GET.
            var response = await this.HttpClient.PostAsync(url, models: model);           
            var content = await response.Content.ReadAsAsync<RequestModel>();

            return content;
        }
    }
}
