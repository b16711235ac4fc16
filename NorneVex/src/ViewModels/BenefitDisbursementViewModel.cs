/*
 * Collects a benefit choice and a note and sends them as one disbursement request through
 * IEssService. The constructor builds the benefit list over the same service, OnLoadedAsync fills
 * it through its refresh command, and SubmitCommand runs validation before the request is sent.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels
{
	public partial class BenefitDisbursementViewModel : BaseViewModel
	{
		#region Properties

		private readonly IEssService _service;

		#region Validation

		/// <summary>
		/// Note and SelectedBenefit both carry Required, with their messages and display names
		/// taken from AppResources.
		/// </summary>
		[Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
		[Required(
		  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
		  ErrorMessageResourceType = typeof(AppResources))]
		public string Note { get; set => SetProperty(ref field, value); }

		public BenefitCollection Benefits { get; set => SetProperty(ref field, value); }

		[Required(
		  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
		  ErrorMessageResourceType = typeof(AppResources))]

		[Display(Name = nameof(AppResources.Benefits), ResourceType = typeof(AppResources))]
		public BenefitWrapper SelectedBenefit { get; set => SetProperty(ref field, value); }

		#endregion
		public IAsyncRelayCommand SubmitCommand { get; }

		private string _defaultRequestUnitType;
		#endregion

		#region Lifecycle

		/// <summary>
		/// SubmitCommand is created once and runs SubmitAsync.
		/// </summary>
		public BenefitDisbursementViewModel(IEssService service)
		{
			_service = service;
			// The list gets the same service instance that the submit path uses.
			Benefits = new BenefitCollection(service);

			SubmitCommand = new AsyncRelayCommand(SubmitAsync);
		}

		public override Task OnLoadedAsync() => Benefits.RefreshCommand.ExecuteAsync(null);

		private async Task SubmitAsync()
		{
			if (!await ValidateAsync())
				return;
			// SelectedBenefit is dereferenced only here, after ValidateAsync has passed; its Id
			// and the note form the request body.
			await SendAsync(() => _service.RequestBenefitDisbursement(new BenefitDisbursementModel { BenefitId = SelectedBenefit.Id, Note = Note }));
		}

		#endregion
	}
}
