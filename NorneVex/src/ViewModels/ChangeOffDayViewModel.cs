/*
 * Builds a request to swap a day off for a work day on a chosen workshift and sends it through
 * IEssService. The workshift options come from a separate attendance service and are loaded when
 * the view model is shown, and SubmitCommand validates before sending.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using Lornetia.MobileApp.Shared.Models;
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
		/// DayOff, WorkDay and the chosen workshift are all Required; only Note may stay empty.
		/// </summary>
		[Required(
			ErrorMessageResourceName = nameof(AppResources.Validation_Required),
			ErrorMessageResourceType = typeof(AppResources))]

		[Display(Name = nameof(AppResources.DayOff), ResourceType = typeof(AppResources))]
		public DateTimeOffset? DayOff { get; set => SetProperty(ref field, value); }

		[Display(Name = nameof(AppResources.Workshift_WorkDay), ResourceType = typeof(AppResources))]
		[Required(
			  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
			  ErrorMessageResourceType = typeof(AppResources))]
		public DateTimeOffset? WorkDay { get; set => SetProperty(ref field, value); }
		private DateTimeOffset? _initialDayOff = default;
		private DateTimeOffset? _initialWorkDay = default;
		private string _initialNote;
		public WorkshiftTypeCollection WorkShifts { get; set => SetProperty(ref field, value); }

		[Required(
		  ErrorMessageResourceName = nameof(AppResources.Validation_Required),
		  ErrorMessageResourceType = typeof(AppResources))]

		[Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
		public WorkshiftTypeWrapper WorkshiftTypeWrapper { get; set => SetProperty(ref field, value); }

		[Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
		public string Note { get; set => SetProperty(ref field, value); }
		public IAsyncRelayCommand SubmitCommand { get; }
		#endregion
		/// <summary>
		/// SubmitCommand is created once and runs SubmitAsync.
		/// </summary>
		public ChangeOffDayViewModel(IEssService service, IAttendanceService attendanceService)
		{
			_service = service;
			// Workshift types are read from IAttendanceService, not from the request service held
			// in _service.
			WorkShifts = new WorkshiftTypeCollection(attendanceService);

			SubmitCommand = new AsyncRelayCommand(SubmitAsync);
		}

		/// <summary>
		/// Loading refreshes only the workshift list; the form fields keep whatever values they
		/// already hold.
		/// </summary>
		public override Task OnLoadedAsync() => WorkShifts.RefreshCommand.ExecuteAsync(null);

		private async Task SubmitAsync()
		{
			if (!await ValidateAsync())
				return;
			// Reading .Value is reached only after validation, which requires both dates. DateTime
			// keeps the clock time and drops the offset, so 09:00 at +03:00 is sent as 09:00 with
			// no offset.
			await SendAsync(() => _service.RequestChangeOffDay(new ChangeLeaveRequestModel
			{
				DayOff = DayOff.Value.DateTime,
				WorkDay = WorkDay.Value.DateTime,
				WorkshiftId = WorkshiftTypeWrapper.Id,
				Note = Note,
			}));
		}
	}
}
