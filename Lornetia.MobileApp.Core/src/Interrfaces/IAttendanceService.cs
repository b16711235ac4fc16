using Lornetia.MobileApp.Shared;
using Lornetia.MobileApp.Shared.Models;
using System.Threading.Tasks;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    /// <summary>
    /// Attendance operations: fingerprint and face records, punches, workshifts and location
    /// tracking.
    /// </summary>
    public interface IAttendanceService
    {
        #region methods 

        /// <summary>
        /// Searches the fingerprints.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<AttendanceRecordModel[]>> SearchFingerprints(FingerprintsSearchModel search);

        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="employeeId">The employee identifier.</param>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        Task<EmployeeAttendanceModel> GetById(string employeeId, System.DateTime date);

        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <returns></returns>
        Task<LocationModel[]> GetLocations();

        /// <summary>
        /// Searches the attendance.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<EmployeeAttendanceModel[]>> SearchAttendance(EmployeeAttendanceSearchModel search);

        /// <summary>
        /// Punches the check in or check out.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>
        /// attendance record after the punch
        /// </returns>
        Task<AttendanceRecordModel> Punch(PunchModel model);

        /// <summary>
        /// Searches the employee workshifts.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <returns></returns>
        Task<SearchResultModel<EmployeeShiftModel[]>> SearchEmployeeWorkshifts(EmployeeWorkshiftSearchModel search);

        /// <summary>
        /// Searches the workshifts.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        Task<SearchResultModel<WorkShiftTypeModel[]>> SearchWorkshifts(SearchModel model);

        /// <summary>
        /// Faces the attendance.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        Task<AttendanceRecordModel> FaceAttendance(FaceRecoginitionModel model);

        /// <summary>
        /// Changes the employee workshift.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        Task<ChangeWorkshiftModel> ChangeEmployeeWorkshift(ChangeWorkshiftModel model);

        /// <summary>
        /// Sends the heartbeat.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        Task<HeartbeatResultModel> SendHeartbeat(LocationHeartbeatModel model);


        /// <summary>
        /// Gets the tracking configuration.
        /// </summary>
        /// <returns></returns>
        Task<TrackingConfigModel> GetTrackingConfig();
        #endregion methods
    }
}
