using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    /// <summary>
    /// Employee-scoped searches, pending items and face-recognition enrolment.
    /// </summary>
    public interface IEmployeeService
    {
        #region methods

        /// <summary>
        /// Searches the leaves.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<LeaveModel[]>> SearchLeaves(SearchModel search);

        /// <summary>
        /// Searches the decisions.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<DecisionModel[]>> SearchDecisions(SearchModel search);

        /// <summary>
        /// Searches the requests.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<RequestModel[]>> SearchRequests(SearchModel search);

        /// <summary>
        /// Gets the payslips.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<PayslipModel[]>> SearchPayslips(SearchModel search);

        /// <summary>
        /// Searches the pending decisions.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<DecisionModel[]>> SearchPendingDecisions(SearchModel search);

        /// <summary>
        /// Gets the pending operations.
        /// </summary>
        /// <returns></returns>
        Task<PendingOperationBadgeModel> GetPendingOperations();

        /// <summary>
        /// Searches the pending requests.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<RequestModel[]>> SearchPendingRequests(SearchModel search);

        /// <summary>
        /// Searches the violations.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<ViolationModel[]>> SearchViolations(SearchModel search);
        #endregion methods

        /// <summary>
        /// Gets all employees with no face identifier.
        /// </summary>
        /// <returns></returns>
        Task<EmployeeModel[]> GetAllEmployeesWithNoFaceId();

        /// <summary>
        /// Gets all employees with a face identifier.
        /// </summary>
        /// <returns></returns>
        Task<EmployeeModel[]> GetAllEmployeesWithFaceId();

        /// <summary>
        /// Adds the employee face recognition image
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<EmployeeModel> AddEmployeeFaceRecognition(EmployeeModel model);


        /// <summary>
        /// Registers a face attendance entry and returns the employee.
        /// </summary>
        Task<EmployeeModel> AddFaceAttendance(FaceAttendanceModel model);

        Task<EmployeeModel[]> GetAllEmployees();

        /// <summary>
        /// General employee search, paged.
        /// </summary>
        Task<SearchResultModel<EmployeeModel[]>> Search(SearchModel search);

        /// <summary>
        /// Employee search narrowed to candidates offered as a leave replacement.
        /// </summary>
        Task<SearchResultModel<EmployeeModel[]>> SearchForLeaveReplacement(SearchModel search);
    }
}
