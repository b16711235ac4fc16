namespace Lornetia.MobileApp.Shared.Models
{
    /// <summary>
    /// What a manager picks an employee for.
    /// </summary>
    public enum EmployeeSelectionTypeEnum
    {
        Attendance,
    }
}
