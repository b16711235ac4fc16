namespace NorneVex.Views
{
	public sealed partial class AssignFixationSalaryPage : NorneVex.Controls.BasePage
	{
		public NorneVex.ViewModels.AssignFixationSalaryViewModel ViewModel { get; }

		public AssignFixationSalaryPage()
		{
			// Builds the XAML tree; must run before touching any elements.
			this.InitializeComponent();
		}
	}
}
