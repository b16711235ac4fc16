using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Core.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Helpers.Enums;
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
		/// Note is required: an empty value fails validation with the localized required message,
		/// labelled with the Notes resource.
		/// </summary>
		[Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
		[Required(
		  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
		  ErrorMessageResourceType = typeof(AppResources))]
		public string Note { set => SetProperty(value); }

		public BenefitCollection Benefits { set => SetProperty(value); }

		/// <summary>
		/// A benefit must be picked from Benefits; a null selection fails the Required check.
		/// </summary>
		[Required(
		  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
		  ErrorMessageResourceType = typeof(AppResources))]

		[Display(Name = nameof(AppResources.Benefits), ResourceType = typeof(AppResources))]
		public BenefitWrapper SelectedBenefit { set => SetProperty(value); }

		#endregion
		public IAsyncRelayCommand SubmitCommand { get; }

		/// <summary>
		/// Not assigned anywhere in this class part, so it stays null until set elsewhere.
		/// </summary>
		private string _defaultRequestUnitType;
		#endregion

		#region Lifecycle

		/// <summary>
		/// SubmitCommand is created once and runs SubmitAsync, defined in another part of this
		/// partial class.
		/// </summary>
		public BenefitDisbursementViewModel(IEssService service)
		{
			_service = service;

			SubmitCommand = new AsyncRelayCommand(SubmitAsync);
		}

		#endregion
	}
}
