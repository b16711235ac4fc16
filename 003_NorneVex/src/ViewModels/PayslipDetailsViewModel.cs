using Lornetia.MobileApp.Shared.Helpers;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
	public class PayslipDetailsViewModel : BaseViewModel
	{
		#region Properties

		/// <summary>
		/// Set by the caller before display; the page only reads it.
		/// </summary>
		public PayslipWrapper Payslip { set => SetProperty(value); }

		#endregion
	}
}
