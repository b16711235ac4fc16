using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Services
{
    /// <summary>
    /// Client for the self-service endpoints. Every method follows one rule: a success status
    /// returns the deserialized body, and any other status returns null without reading the body,
    /// so callers must treat null as a server refusal or error. Transport failures from Http are
    /// not caught here and surface to the caller as exceptions.
    /// </summary>
    public class EssService : BaseService, IEssService
    {
        private readonly ILogger _logger;

        public async Task<GrievanceDepartmentModel[]> GetMyOrganisationAsync(bool getAll)
        {
            // The bool is interpolated with its ToString form, so the segment is "True" or "False"
            // with a capital letter. The server route must accept that casing.
            var res = await Http.GetAsync($"/mobile/dropdown/GetMyOrganisation/{getAll}");
            if (res.IsSuccessStatusCode)
            {
                var business = await res.Content.ReadAsJsonAsync<GrievanceDepartmentModel[]>();
                return business;
            }
            return null;
        }

        public async Task<GrievanceDepartmentModel[]> GetDepartmentsAsync(string business)
        {
            // The query starts with "&" directly after "?", giving "departments?&businessUnit=X".
            // The value is inserted unescaped, so a business unit containing "&", "#" or spaces
            // changes the query the server receives. A null business sends an empty businessUnit
            // value.
            var query = $"&businessUnit={business}";
            var res = await Http.GetAsync($"/mobile/dropdown/Grievance/departments?" + query);
            if (res.IsSuccessStatusCode)
            {
                var departments = await res.Content.ReadAsJsonAsync<GrievanceDepartmentModel[]>();
                return departments;
            }
            return null;
        }

        public async Task<List<SelfServiceModel>> GetSelfServicesAsync()
        {
            var res = await Http.GetAsync($"/mobile/dropdown/Self/Services");
            if (res.IsSuccessStatusCode)
            {
                var serices = await res.Content.ReadAsJsonAsync<List<SelfServiceModel>>();
                return serices;
            }
            return null;
        }

        /// <summary>
        /// The employeeId parameter is not part of the request. The server decides whose benefits
        /// to return, presumably from the authenticated session.
        /// </summary>
        public async Task<BenefitModel[]> GetBenefitsAsync(string employeeId)
        {
            var res = await Http.GetAsync($"/self/requests/org/benefits");
            if (res.IsSuccessStatusCode)
            {
                var benefits = await res.Content.ReadAsJsonAsync<BenefitModel[]>();
                return benefits;
            }
            return null;
        }

        /// <summary>
        /// This returns countries from the countries-and-cities endpoint. How the cities are nested
        /// depends on CountryModel.
        /// </summary>
        public async Task<CountryModel[]> GetCountriesAndServicesAsync()
        {
            var res = await Http.GetAsync($"/mobile/dropdown/travelTicket/countriesAndCities");
            if (res.IsSuccessStatusCode)
            {
                var benefits = await res.Content.ReadAsJsonAsync<CountryModel[]>();
                return benefits;
            }
            return null;
        }

        /// <summary>
        /// As with benefits, employeeId is not sent. The dependants returned are whatever the
        /// server resolves for the current caller.
        /// </summary>
        public async Task<DependantModel[]> GetEmployeeDependantsAsync(string employeeId)
        {
            var res = await Http.GetAsync($"/self/requests/org/dependants");
            if (res.IsSuccessStatusCode)
            {
                var dependants = await res.Content.ReadAsJsonAsync<DependantModel[]>();
                return dependants;
            }
            return null;
        }

        public async Task<DynamicFormDto> GetDynamicMetaModelAsync(string dynamicRequestTypeId)
        {
            // The id is inserted into the path without escaping. A value containing "/" or "?"
            // changes the route.
            var res = await Http.GetAsync($"/self/requests/dynamic/dynamicForm/{dynamicRequestTypeId}");
            if (res.IsSuccessStatusCode)
            {
                var meta = await res.Content.ReadAsJsonAsync<DynamicFormDto>();
                return meta;
            }
            return null;
        }

        public async Task<ExcuseBalanceModel> GetExcuseBalanceAsync(string id, DateTime date)
        {
            // The date is formatted without zero padding and with a trailing slash, so 5 March
            // 2024 becomes ".../summary/{id}/2024-3-5/". The format string uses the current
            // culture's calendar, so a non-Gregorian culture would send a different year.
            var res = await Http.GetAsync($"/self/requests/excuse/summary/{id}/{date:yyyy-M-d}/");
            if (res.IsSuccessStatusCode)
            {
                var meta = await res.Content.ReadAsJsonAsync<ExcuseBalanceModel>();
                return meta;
            }
            return null;
        }

        public async Task<ExcuseTypeModel[]> GetExcuseTypesAsync()
        {
            var res = await Http.GetAsync($"/self/requests/excuse/types");
            if (res.IsSuccessStatusCode)
            {
                var meta = await res.Content.ReadAsJsonAsync<ExcuseTypeModel[]>();
                return meta;
            }
            return null;
        }

        /// <summary>
        /// The cities come back as GrievanceDepartmentModel items, so they reuse that model's shape
        /// for this list. The route spelling "citys" and its trailing slash must match the server
        /// exactly.
        /// </summary>
        public async Task<GrievanceDepartmentModel[]> GetTravelTicketCitiesAsync()
        {
            var res = await Http.GetAsync($"/mobile/dropdown/travelTicket/citys/");
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<GrievanceDepartmentModel[]>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Every Post method sends the model through GetContent and returns the server's echoed or
        /// updated copy of the model. A null result means the request was not accepted, so the
        /// caller's original model must not be treated as saved.
        /// </summary>
        public async Task<BenefitDisbursementModel> PostBenefitRequestAsync(BenefitDisbursementModel model)
        {
            var res = await Http.PostAsync($"/self/requests/benefits", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<BenefitDisbursementModel>();
                return data;
            }
            return null;
        }

        public async Task<ChangeLeaveRequestModel> PostChangeLeaveRequestAsync(ChangeLeaveRequestModel model)
        {
            var res = await Http.PostAsync($"/self/requests/leaveBalanceChange", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ChangeLeaveRequestModel>();
                return data;
            }
            return null;
        }

        public async Task<CourseModel> PostCourseRequestAsync(CourseModel model)
        {
            var res = await Http.PostAsync($"/self/requests/courses", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<CourseModel>();
                return data;
            }
            return null;
        }

        public async Task<ExcuseModel> PostExcuseRequestAsync(ExcuseModel model)
        {
            var res = await Http.PostAsync($"/self/requests/excuse", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ExcuseModel>();
                return data;
            }
            return null;
        }

        public async Task<FixationSalaryModel> PostFixationSalaryAsync(FixationSalaryModel model)
        {
            var res = await Http.PostAsync($"/self/requests/fixation/salary", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<FixationSalaryModel>();
                return data;
            }
            return null;
        }

        public async Task<GrievanceModel> PostGrievanceAsync(GrievanceModel model)
        {
            var res = await Http.PostAsync($"/self/requests/grievances/new", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<GrievanceModel>();
                return data;
            }
            return null;
        }

        public async Task<LoanModel> PostLoanRequestAsync(LoanModel model)
        {
            var res = await Http.PostAsync($"/self/requests/loans", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<LoanModel>();
                return data;
            }
            return null;
        }

        public async Task<MissingPunchModel> PostMissingPunchRequestAsync(MissingPunchModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/missingPunch", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<MissingPunchModel>();
                return data;
            }
            return null;
        }

        public async Task<OutOfOfficeModel> PostOutOfficeRequestAsync(OutOfOfficeModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/outOfOffice", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<OutOfOfficeModel>();
                return data;
            }
            return null;
        }

        public async Task<OvertimeModel> PostOvertimeRequestAsync(OvertimeModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/overtime", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<OvertimeModel>();
                return data;
            }
            return null;
        }

        public async Task<PerdiemModel> PostPerdiemRequestAsync(PerdiemModel model)
        {
            var res = await Http.PostAsync($"/self/requests/expense/perdiem", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<PerdiemModel>();
                return data;
            }
            return null;
        }

        public async Task<PurchaseModel> PostPurchaseRequestAsync(PurchaseModel model)
        {
            var res = await Http.PostAsync($"/self/requests/expense/purchase", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<PurchaseModel>();
                return data;
            }
            return null;
        }

        public async Task<RemoteWorkRequestModel> PostRemoteWorkRequestAsync(RemoteWorkRequestModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/remoteWork", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<RemoteWorkRequestModel>();
                return data;
            }
            return null;
        }

        public async Task<ResignationModel> PostResignationRequestAsync(ResignationModel model)
        {
            var res = await Http.PostAsync($"/self/requests/resignation", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<ResignationModel>();
                return data;
            }
            return null;
        }

        public async Task<SalaryLetterModel> PostSalaryLetterAsync(SalaryLetterModel model)
        {
            var res = await Http.PostAsync($"/self/requests/letters/salary", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<SalaryLetterModel>();
                return data;
            }
            return null;
        }

        public async Task<TravelTicketModel> PostTravelTicketRequestAsync(TravelTicketModel model)
        {
            var res = await Http.PostAsync($"/self/requests/travelTicket", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<TravelTicketModel>();
                return data;
            }
            return null;
        }

        public async Task<WorkShiftRequestModel> PostWorkShiftRequestAsync(WorkShiftRequestModel model)
        {
            var res = await Http.PostAsync($"/self/requests/attendance/workShiftChange", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var data = await res.Content.ReadAsJsonAsync<WorkShiftRequestModel>();
                return data;
            }
            return null;
        }

        /// <summary>
        /// Despite the method name, this posts the search model to the airport search endpoint and
        /// returns a page of airports.
        /// </summary>
        public async Task<SearchResultModel<AirportModel[]>> SearchOrganizationAnnouncementsAsync(SearchModel search)
        {
            var res = await Http.PostAsync($"/mobile/dropdown/travelTicket/airport/search", GetContent(search));
            if (res.IsSuccessStatusCode)
            {
                var searchResult = await res.Content.ReadAsJsonAsync<SearchResultModel<AirportModel[]>>();
                return searchResult;
            }
            return null;
        }

        public async Task<DynamicRequestSubmitDto> PostDynamicRequestAsync(DynamicRequestSubmitDto model)
        {
            // This path has no leading slash, unlike every other call in this class. With an
            // HttpClient BaseAddress it is resolved relative to the base path rather than from the
            // host root, so the two forms only hit the same URL when the base address ends at the
            // host or with a trailing slash.
            var res = await Http.PostAsync($"self/requests/dynamic/start", GetContent(model));
            if (res.IsSuccessStatusCode)
            {
                var searchResult = await res.Content.ReadAsJsonAsync<DynamicRequestSubmitDto>();
                return searchResult;
            }
            return null;
        }
    }
}
