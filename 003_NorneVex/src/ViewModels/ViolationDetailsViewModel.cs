using Lornetia.MobileApp.Shared.Helpers;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
	public class ViolationDetailsViewModel : BaseViewModel
	{
		#region Properties

		/// <summary>
		/// Set by the caller before display; the page only reads it.
		/// </summary>
		public ViolationWrapper Violation { set => SetProperty(value); }
		#endregion
	}
}
