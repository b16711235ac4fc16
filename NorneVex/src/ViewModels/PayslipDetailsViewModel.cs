using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
	public class PayslipDetailsViewModel : BaseViewModel
	{
		#region Properties

		/// <summary>
		/// Set from the payslip the list opened; the page only reads it.
		/// </summary>
		public PayslipWrapper Payslip
		{
			get => field;
			set
			{
				field = value;
				// every figure below is read from the payslip
				OnPropertyChanged(string.Empty);
			}
		}

		public IEnumerable<PayslipItemWrapper> SalaryItems => Payslip?.Items;
		public string TotalAllowances => Payslip?.Model.TotalAdditions.ToString("N2");
		public string TotalDeductions => Payslip?.Model.TotalDeductions.ToString("N2");
		public string TakeHomePay => Payslip?.Model.NetPay.ToString("N2");

		#endregion

		public override Task OnLoadedAsync()
		{
			Payslip = NavigationData as PayslipWrapper;
			return Task.CompletedTask;
		}
	}
}
