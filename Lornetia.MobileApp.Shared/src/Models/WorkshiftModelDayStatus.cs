/*
 * Obsolete day-status codes for a shift day; Unknown = 0 is what an unset field reads as.
 */
using System;
namespace Lornetia.MobileApp.Shared.Models
{
    [Obsolete("Use EmployeeWorkshiftStatusModel instead")]
    public enum WorkshiftModelDayStatus
    {
        Unknown = 0,
        WorkingDay = 1,
        RestDay = 2,
        OfficialHoliday = 3,
        Leave = 4,
        RemoteWork = 5,
        FlexibleHours = 6
    }
}
