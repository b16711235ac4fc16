namespace NorneVex.Views
{
	public sealed partial class AssignFixationSalaryPage : NorneVex.Controls.BasePage
	{
		public NorneVex.ViewModels.AssignFixationSalaryViewModel ViewModel { get; }

		/// <summary>
		/// The page shows the view model the app creates for it.
		/// </summary>
		public AssignFixationSalaryPage(NorneVex.ViewModels.AssignFixationSalaryViewModel viewModel) : this()
		{
			ViewModel = viewModel;
			DataContext = viewModel;
			ViewModels.Add(viewModel);
		}

		public AssignFixationSalaryPage()
		{
			// Builds the XAML tree; must run before touching any elements.
			this.InitializeComponent();
		}
	}
}
