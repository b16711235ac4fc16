/*
 * Shows the employee's decisions: the constructor builds the collection over the employee service,
 * with an action that opens the decision-details page, then ties its refresh to this page loading.
 */
namespace NorneVex.Views
{
	public sealed partial class EmployeeDecisionPage : global::NorneVex.Controls.BasePage
	{
		public global::NorneVex.ViewModels.BaseViewModel ViewModel => DataContext as global::NorneVex.ViewModels.BaseViewModel;

		/// <summary>
		/// The decisions about the employee; an item opens its details.
		/// </summary>
		public global::NorneVex.Models.Collections.EmployeeDecisionCollection Decisions { get; }

		public EmployeeDecisionPage(global::Lornetia.MobileApp.Core.Interrfaces.IEmployeeService service, INavigationService navigation)
		{
			// Set before InitializeComponent so markup bindings find it already assigned.
			Decisions = new(service, global::NorneVex.Models.Collections.EmployeeDecisionCollection.OpenDetails(navigation, PageUrls.DECISION_DETAILS));
			this.InitializeComponent();
			Decisions.RefreshWhenLoaded(this);
		}
	}
}
