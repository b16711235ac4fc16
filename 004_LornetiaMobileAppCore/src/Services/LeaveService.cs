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
    /// Leave endpoints under EndpointName. Each call returns whatever JSON the server sent,
    /// deserialized without checking the HTTP status code.
    /// </summary>
    public class LeaveService : BaseService, ILeaveService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Sends the request as multipart form data so the optional file can travel with the plain
        /// fields.
        /// </summary>
        async Task<LeaveRequestModel> ILeaveService.SaveRequest(LeaveRequestModel model, MediaModel attachment)
        {
            var requestContent = new MultipartFormDataContent();

            // The date is formatted "yyyy/MM/dd" explicitly. The two times below use
            // ToShortTimeString, which follows the current culture, so the server receives
            // whatever pattern the device is set to.
            requestContent.Add(new StringContent($"{ model.ResumptionDate.ToString("yyyy/MM/dd")}", Encoding.UTF8), "resumptionDate");
            requestContent.Add(new StringContent($"{ model.Duration.From.ToShortTimeString()}", Encoding.UTF8), "from");
            requestContent.Add(new StringContent($"{ model.Duration.To.ToShortTimeString()}", Encoding.UTF8), "to");
            requestContent.Add(new StringContent($"{ model.Type.Id}", Encoding.UTF8), "typeId");

            // Without a replacement the field is left out entirely rather than sent empty.
            if (model.ReplacementEmployee != null)
            {
                requestContent.Add(new StringContent($"{ model.ReplacementEmployee.Id}", Encoding.UTF8), "replacementEmployeeId");
            }

            if (attachment != null)
            {
                // Convert.FromBase64String throws FormatException on malformed input before any
                // request is sent.
                var image_content = new ByteArrayContent(Convert.FromBase64String(attachment.Base64));

                image_content.Headers.ContentType =
                    new System.Net.Http.Headers.MediaTypeHeaderValue(attachment.MediaType);

                // The part name is "file" and the file name is "attachment." plus the extension,
                // e.g. "png" gives "attachment.png".
                requestContent.Add(image_content, "file", "attachment." + attachment.Extension);

            }


            var response = await this.HttpClient.PostAsync($"{this.EndpointName}/SaveRequest", requestContent);
            return await response.Content.ReadAsAsync<LeaveRequestModel>();

        }

        async Task<LeaveBalanceModel> ILeaveService.GetEmployeeLeaveBalance(string leaveTypeId, string employeeId, DateTime? startDate)
        {
            // A null startDate formats as empty, giving "startDate=" with no value. The ids are
            // interpolated without URL encoding, so characters such as '&' would split the query.
            var url = $"{EndpointName}/GetEmployeeLeaveBalance?leaveTypeId={leaveTypeId}&employeeId={employeeId}&startDate={startDate:yyyy/MM/dd}";

            var response = await this.HttpClient.GetAsync(url);
            return await response.Content.ReadAsAsync<LeaveBalanceModel>();
        }

        async Task<LeaveBalanceModel[]> ILeaveService.GetEmployeeLeaveBalances(string employeeId)
        {
            var url = $"{EndpointName}/GetEmployeeLeaveBalances?employeeId={employeeId}";
            var response = await this.HttpClient.GetAsync(url);
            


            return await response.Content.ReadAsAsync<LeaveBalanceModel[]>();
        }

        async Task<DaysCountModel> ILeaveService.GetEmployeeLeaveCount(LeaveRequestModel model)
        {
            var url = $"{EndpointName}/GetEmployeeLeaveCount";
            // Uses the named models argument of a PostAsync overload rather than the HttpContent
            // one.
            var response = await this.HttpClient.PostAsync(url, models: model);            
            return await response.Content.ReadAsAsync<DaysCountModel>();
        }

        async Task<LeaveTypeModel[]> ILeaveService.GetTypes(string employeeId)
        {
            var url = $"{EndpointName}/GetLeaveByType?employeeId={employeeId}";
            var response = await this.HttpClient.GetAsync(url);
            

            var content = await response.Content.ReadAsAsync<LeaveTypeModel[]>();
            

            // content is already LeaveTypeModel[], so this cast returns it unchanged, including
            // null.
            return content as LeaveTypeModel[];
        }
    }
}
