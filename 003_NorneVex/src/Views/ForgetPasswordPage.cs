namespace NorneVex.Views
{
	public sealed partial class ForgetPasswordPage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// x:Bind compiles against this declared type, so BaseViewModel must expose
		/// ContinueCommand.
		/// </summary>
		public global::NorneVex.ViewModels.BaseViewModel ViewModel { get; }

		public ForgetPasswordPage()
		{
			this.InitializeComponent();
		}
	}
}
