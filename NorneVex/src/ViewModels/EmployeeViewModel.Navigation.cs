/*
 * The employee hub's entries open their pages by URL through the shared navigation service, and
 * each method returns that navigation's task.
 */
namespace NorneVex.ViewModels
{
	/// <summary>
	/// Each entry of the employee hub opens its list page.
	/// </summary>
	public partial class EmployeeViewModel
	{
		/// <summary>
		/// Nothing is passed with the navigation; each page is opened by its URL alone.
		/// </summary>
		private Task GoToRequestsAsync() => NavService.NavigateTo(PageUrls.EMPLOYEE_REQUESTS);
		private Task GoToPayslipsAsync() => NavService.NavigateTo(PageUrls.EMPLOYEE_PAYSLIPS);
		private Task GoToLeavesAsync() => NavService.NavigateTo(PageUrls.EMPLOYEE_LEAVES);
		private Task GoToDecisionsAsync() => NavService.NavigateTo(PageUrls.EMPLOYEE_DECISIONS);
		private Task GoToViolationsAsync() => NavService.NavigateTo(PageUrls.EMPLOYEE_VIOLATIONS);
		private Task GoToMemosAsync() => NavService.NavigateTo(PageUrls.EMPLOYEE_MEMOES);
	}
}
