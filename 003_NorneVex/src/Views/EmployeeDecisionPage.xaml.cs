namespace NorneVex.Views
{
	public sealed partial class EmployeeDecisionPage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// Cast with "as", so this is null whenever DataContext is not a BaseViewModel, including
		/// before a view model is assigned.
		/// </summary>
		public global::NorneVex.ViewModels.BaseViewModel ViewModel => DataContext as global::NorneVex.ViewModels.BaseViewModel;

		public EmployeeDecisionPage()
		{
			this.InitializeComponent();
		}
	}
}
