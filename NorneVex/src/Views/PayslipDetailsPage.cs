namespace NorneVex.Views
{
	/// <summary>
	/// Page that displays a full salary breakdown for a selected payslip.
	/// </summary>
	public sealed partial class PayslipDetailsPage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// Source for the page's OneWay x:Bind bindings: the salary item list and all three totals.
		/// </summary>
		public global::NorneVex.ViewModels.PayslipDetailsViewModel ViewModel
		{
			get;
		}
		public PayslipDetailsPage(global::NorneVex.ViewModels.PayslipDetailsViewModel viewModel)
		{
			ViewModel = viewModel;
			this.InitializeComponent();
			ViewModels.Add(ViewModel);
		}
	}
}
