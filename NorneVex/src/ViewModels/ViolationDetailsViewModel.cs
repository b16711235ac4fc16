using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
	public class ViolationDetailsViewModel : BaseViewModel
	{
		#region Properties

		/// <summary>
		/// Set from the violation the list opened; the page only reads it.
		/// </summary>
		public ViolationWrapper Violation { get => field; set => SetProperty(ref field, value); }
		#endregion

		public override Task OnLoadedAsync()
		{
			Violation = NavigationData as ViolationWrapper;
			return Task.CompletedTask;
		}
	}
}
