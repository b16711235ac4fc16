namespace Lornetia.MobileApp.Shared.Models;

/// <summary>
/// Off-work kinds share the 2x range, and 0 matches no member.
/// </summary>
public enum EmployeeWorkshiftStatusModel
{
    /// <summary>
    /// 1
    /// </summary>
    WorkDay = 1,
    /// <summary>
    /// 21
    /// </summary>
    OffDay = 21,
    /// <summary>
    /// 22
    /// </summary>
    Leave = 22,
    /// <summary>
    /// 23
    /// </summary>
    Holiday = 23,
    /// <summary>
    /// 50
    /// </summary>
    NoWorkshiftAssigned = 50
}
