/*
 * Counts pending items per category for badges and offers two sums that group them.
 */
namespace Lornetia.MobileApp.Shared.Models
{
    public class PendingOperationBadgeModel
    {
        public int PendingRequests { set; get; }
        public int PendingDecisions { set; get; }
        public int PendingPayroll { set; get; }
        public int PendingExpenses { set; get; }
        public int PendingMemos { set; get; }
        public int PendingNotice { set; get; }

        public int Total
        {
            get
            {
                // Adds only requests, decisions, payroll and expenses, so 2, 1, 0 and 3 give 6.
                // Memos and notices are summed separately.
                return PendingRequests + PendingDecisions + PendingPayroll + PendingExpenses;
            }
        }
        public int TotalMemosAndNotice
        {
            get
            {
                return PendingMemos + PendingNotice;
            }
        }
    }
}
