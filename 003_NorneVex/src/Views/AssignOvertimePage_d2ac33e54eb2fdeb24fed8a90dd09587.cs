using NorneVex.Controls;
using NorneVex.ViewModels;

namespace NorneVex.Views
{
	public sealed partial class AssignOvertimePage : global::NorneVex.Controls.BasePage
	{
		/// <summary>
		/// Cast of DataContext; throws InvalidCastException if another type is assigned, null when
		/// unset.
		/// </summary>
		public global::NorneVex.ViewModels.AssignOverTimeViewModel ViewModel => (global::NorneVex.ViewModels.AssignOverTimeViewModel)this.DataContext;

		public AssignOvertimePage()
		{
			// x:Bind in the markup resolves through ViewModel, so DataContext must be set.
			this.InitializeComponent();
		}
	}
}
