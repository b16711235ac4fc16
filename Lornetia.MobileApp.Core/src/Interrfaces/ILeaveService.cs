/*
 * Declares the leave operations the app awaits: filing a leave request with an optional attached
 * media file, counting a request's days, and reading leave types and balances, each of which can
 * name an employee.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared.Models;

namespace Lornetia.MobileApp.Core.Interrfaces
{
    public interface ILeaveService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<LeaveRequestModel> Apply(LeaveRequestModel model, MediaModel media = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<LeaveBalanceModel> GetBalance(string leaveTypeId, string employeeId = "", DateTime? startDate = null);

        /// <summary>
        /// Takes the same LeaveRequestModel that Apply files, so one draft model can serve both
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<DaysCountModel> GetDaysCount(LeaveRequestModel model);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<LeaveBalanceModel[]> GetBalances(string employeeId = "");

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<LeaveTypeModel[]> GetLeaveTypes(string employeeId = "");
    }
}
