/*
 * Sends leave requests, plus balance, day-count and leave-type queries, to the server's Leave
 * endpoints and decodes each JSON reply into its model through ReadAsAsync. Apply builds a
 * multipart form with one text part per field, some of them optional. The GET methods put their
 * arguments into the query string, and GetDaysCount posts the request model itself. EndpointName
 * is set once in the constructor and prefixes every path.
 */
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Leave endpoints under EndpointName. Each call returns the JSON the server sent; a failed
    /// reply is thrown by HttpClient's handler (see BaseService).
    /// </summary>
    public class LeaveService : BaseService, ILeaveService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Gives config and token provider to BaseService; EndpointName makes every path below
        /// start with "Leave/".
        /// </summary>
        public LeaveService(IAppConfig config, ITokenProvider token) : base(config, token)
        {
            EndpointName = "Leave";
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through ILeaveService.
        /// </summary>
        async Task<LeaveRequestModel> ILeaveService.Apply(LeaveRequestModel model, MediaModel attachment)
        {
            var requestContent = new MultipartFormDataContent();

            // The dates are formatted "yyyy/MM/dd" explicitly; the model has no resumption date.
            requestContent.Add(new StringContent($"{ model.StartDate?.ToString("yyyy/MM/dd", DateTimeExtensions.ENGLISH_CULTURE)}", Encoding.UTF8), "from");
            // A null EndDate makes the ?. yield null, which interpolates to an empty string, so an
            // empty "to" part is still sent; the same holds for the other nullable fields.
            requestContent.Add(new StringContent($"{ model.EndDate?.ToString("yyyy/MM/dd", DateTimeExtensions.ENGLISH_CULTURE)}", Encoding.UTF8), "to");
            requestContent.Add(new StringContent($"{ model.LeaveTypeId}", Encoding.UTF8), "typeId");
            requestContent.Add(new StringContent($"{ model.Note}", Encoding.UTF8), "note");
            // Booleans interpolate through bool.ToString, so the part reads "True" or "False".
            requestContent.Add(new StringContent($"{ model.IsRequestAdvancedSalary}", Encoding.UTF8), "isRequestAdvancedSalary");
            requestContent.Add(new StringContent($"{ model.ExitAndReturnVisa}", Encoding.UTF8), "exitAndReturnVisa");
            // The int cast sends the enum's numeric value, not its name; a member with value 2
            // goes out as "2".
            requestContent.Add(new StringContent($"{ (int)model.ExitEntryVisaType}", Encoding.UTF8), "exitEntryVisaType");
            requestContent.Add(new StringContent($"{ (int)model.ExitEntryVisaDuration}", Encoding.UTF8), "exitEntryVisaDuration");

            // Sent only when non-null, so an empty string is still sent.
            if (model.ReplacementEmployeeId != null)
            {
                requestContent.Add(new StringContent($"{ model.ReplacementEmployeeId}", Encoding.UTF8), "replacementEmployeeId");
            }

            // A leave a manager files for an employee names that employee.
            if (model.EmployeeId != null)
            {
                requestContent.Add(new StringContent(model.EmployeeId, Encoding.UTF8), "employeeId");
            }

            if (attachment != null)
            {
                var attachmentContent = new ByteArrayContent(attachment.FileBytes);

                // MediaTypeHeaderValue throws if ContentType is null, empty or not a valid media
                // type, which stops the request before any post.
                attachmentContent.Headers.ContentType =
                    new System.Net.Http.Headers.MediaTypeHeaderValue(attachment.ContentType);

                // The file name is "attachment." plus Extension: "pdf" gives "attachment.pdf",
                // while ".pdf" would give "attachment..pdf".
                requestContent.Add(attachmentContent, "file", "attachment." + attachment.Extension);

            }


            // The reply is decoded as the saved LeaveRequestModel.
            var response = await this.HttpClient.PostAsync($"{this.EndpointName}/SaveRequest", requestContent);
            return await response.Content.ReadAsAsync<LeaveRequestModel>();

        }

        async Task<LeaveBalanceModel> ILeaveService.GetBalance(string leaveTypeId, string employeeId, DateTime? startDate)
        {
            // Values go into the query unencoded; a null startDate or id leaves its parameter
            // empty, as in "startDate=".
            var url = $"{EndpointName}/GetEmployeeLeaveBalance?leaveTypeId={leaveTypeId}&employeeId={employeeId}&startDate={startDate?.ToString("yyyy/MM/dd", DateTimeExtensions.ENGLISH_CULTURE)}";

            var response = await this.HttpClient.GetAsync(url);
            return await response.Content.ReadAsAsync<LeaveBalanceModel>();
        }

        async Task<LeaveBalanceModel[]> ILeaveService.GetBalances(string employeeId)
        {
            // A null employeeId leaves "employeeId=" empty in the query.
            var url = $"{EndpointName}/GetEmployeeLeaveBalances?employeeId={employeeId}";
            var response = await this.HttpClient.GetAsync(url);
            


            return await response.Content.ReadAsAsync<LeaveBalanceModel[]>();
        }

        async Task<DaysCountModel> ILeaveService.GetDaysCount(LeaveRequestModel model)
        {
            var url = $"{EndpointName}/GetEmployeeLeaveCount";
            // Posts the whole request model instead of query values; the reply holds the day
            // count.
            var response = await this.HttpClient.PostAsync(url, models: model);            
            return await response.Content.ReadAsAsync<DaysCountModel>();
        }

        async Task<LeaveTypeModel[]> ILeaveService.GetLeaveTypes(string employeeId)
        {
            // The leave types are fetched for the given employee.
            var url = $"{EndpointName}/GetLeaveByType?employeeId={employeeId}";
            var response = await this.HttpClient.GetAsync(url);
            

            return await response.Content.ReadAsAsync<LeaveTypeModel[]>();
        }
    }
}
