/*
 * Holds one leave type's balance for an employee, with the type's id and name and a flag to hide
 * the balance.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class LeaveBalanceModel : BaseModel
    {
        public string LeaveTypeId { get; set; }

        public LocaleString LeaveTypeName { get; set; }

        public EmployeeModel Employee { get; set; }

        public double Balance { get; set; }

        public bool HideBalance { get; set; }
    }
}
