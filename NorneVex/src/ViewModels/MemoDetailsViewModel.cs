using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Services;
using NorneVex.Wrappers;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.ViewModels
{
	/// <summary>
	/// Shows one memo passed in through the Memo property; the service arrives by constructor
	/// injection.
	/// </summary>
	public class MemoDetailsViewModel : BaseViewModel
	{
		private readonly IMemoService _service;
		

		public MemoWrapper Memo { get => field; set => SetProperty(ref field, value); }

		/// <summary>
		/// Marks the memo read on the server; until the server confirms, the memo's id waits in
		/// AcknowledgedMemoStore to be confirmed later.
		/// </summary>
		public IAsyncRelayCommand AcknowledgeCommand { get; }


		public MemoDetailsViewModel(IMemoService service)
		{
			_service = service;
			AcknowledgeCommand = new AsyncRelayCommand(AcknowledgeAsync);
		}

		/// <summary>
		/// Shows the memo the list opened, as the server has it now.
		/// </summary>
		public override async Task OnLoadedAsync()
		{
			if (NavigationData is MemoWrapper opened)
				await ProcessAndDoSafeAsync(async () => Memo = new MemoWrapper(await _service.GetById(opened.Model.Id)));
		}

		private async Task AcknowledgeAsync()
		{
			var id = Memo.Model.Id;
			AcknowledgedMemoStore.Add(id);
			await ProcessAndDoSafeAsync(async () =>
			{
				if (await _service.MarkAsRead(id))
				{
					AcknowledgedMemoStore.Remove([id]);
					Memo = new MemoWrapper(await _service.GetById(id));
				}
			});
		}
	}
}
