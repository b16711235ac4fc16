/*
 * Kinds of decision: transfer, salary change, attendance penalty, payroll.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public enum DecisionModelType
    {
        TransferEmployee = 1,
        ChangeSalary = 2,
        AttendancePenalty = 3,
        Payroll = 4
    }
}
