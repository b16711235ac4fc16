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
    /// <summary>
    /// Memo endpoints. A failed reply is thrown by HttpClient's handler (see BaseService).
    /// </summary>
    public class MemoService : BaseService, IMemoService
    {
        private readonly ILogger _logger;

        public MemoService(IAppConfig config, ITokenProvider token) : base(config, token)
        {
            EndpointName = "Memo";
        }

        async Task<MemoModel> IMemoService.GetById(string id)
        {
            // The id goes into the query unencoded.
            var url = $"{EndpointName}/GetById?id={id}";
            var response = await this.HttpClient.GetAsync(url);
            var content = await response.Content.ReadAsAsync<MemoModel>();

            return content;
        }

        async Task<bool> IMemoService.MarkAsRead(string id)
        {
            var url = $"{EndpointName}/MarkRead?id={id}";
            // Posts no body, since the id travels in the query string. The result is the JSON
            // boolean the server returns.
            var response = await this.HttpClient.PostAsync(url, models: null);

            var content = await response.Content.ReadAsAsync<bool>();

            return content;
        }

        async Task<SearchResultModel<MemoModel[]>> IMemoService.Search(SearchModel search)
        {
            // Search criteria are posted in the body. The result wraps an array of memos.
            var response = await this.HttpClient.PostAsync($"{EndpointName}/Search", models: search);
            var result = await response.Content.ReadAsAsync<SearchResultModel<MemoModel[]>>();

            return result;
        }
    }
}
