using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    /// <summary>
    /// Dynamic request types and the company, department and employee lookups used to fill them in.
    /// </summary>
    public interface IDynamicRequestService
    {
        /// <summary>
        /// Applies the specified model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        Task<ApplyDynamicRequestModel> Apply(ApplyDynamicRequestModel model);

        /// <summary>
        /// Gets the request type by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        Task<RequestTypeDynamicModel> GetRequestTypeById(string id);

        /// <summary>
        /// Searches the companies.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<DepartmentModel[]>> SearchCompanies(SearchModel search);

        /// <summary>
        /// Searches the departments.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<DepartmentModel[]>> SearchDepartments(SearchModel search);

        /// <summary>
        /// Searches the employees.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<EmployeeModel[]>> SearchEmployees(SearchModel search);
    }
}
