using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Helpers;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Services;
using NorneVex.Wrappers;
using System;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels
{
	public partial class ChangeOffDayViewModel : BaseViewModel
	{
		#region Properties
		private readonly IEssService _service;

		/// <summary>
		/// Both dates are nullable so an unpicked date stays null and fails Required instead of
		/// defaulting to a real date.
		/// </summary>
		[Required(
			ErrorMessageResourceName = nameof(AppResources.Validation_Required),
			ErrorMessageResourceType = typeof(AppResources))]

		[Display(Name = nameof(AppResources.DayOff), ResourceType = typeof(AppResources))]
		public DateTimeOffset? DayOff { set => SetProperty(value); }

		[Display(Name = nameof(AppResources.Workshift_WorkDay), ResourceType = typeof(AppResources))]
		[Required(
			  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
			  ErrorMessageResourceType = typeof(AppResources))]
		public DateTimeOffset? WorkDay { set => SetProperty(value); }
		/// <summary>
		/// These initial values start null, apart from the note, and are kept separately from the
		/// bound DayOff, WorkDay and Note properties.
		/// </summary>
		private DateTimeOffset? _initialDayOff = default;
		private DateTimeOffset? _initialWorkDay = default;
		private string _initialNote;
		public WorkshiftTypeCollection WorkShifts { set => SetProperty(value); }

		/// <summary>
		/// A shift type must be chosen from WorkShifts; null fails validation.
		/// </summary>
		[Required(
		  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
		  ErrorMessageResourceType = typeof(AppResources))]

		[Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
		public WorkshiftTypeWrapper WorkshiftTypeWrapper { set => SetProperty(value); }

		/// <summary>
		/// Note carries only a display label and no Required attribute, so it may be left empty,
		/// unlike the benefit form.
		/// </summary>
		[Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
		public string Note { set => SetProperty(value); }
		public IAsyncRelayCommand SubmitCommand { get; }
		#endregion
		/// <summary>
		/// SubmitCommand is created once and runs SubmitAsync, defined in another part of this
		/// partial class.
		/// </summary>
		public ChangeOffDayViewModel(IEssService service)
		{
			_service = service;

			SubmitCommand = new AsyncRelayCommand(SubmitAsync);
		}
	}
}
