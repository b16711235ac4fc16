using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Helpers;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Services;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels
{
	/// <summary>
	/// Shows one memo passed in through the Memo property; the service arrives by constructor
	/// injection.
	/// </summary>
	public class MemoDetailsViewModel : BaseViewModel
	{
		private readonly IMemoService _service;
		

		public MemoWrapper Memo { set => SetProperty(value); }


		public MemoDetailsViewModel(IMemoService service)
		{
			_service = service;
		}
	}
}
