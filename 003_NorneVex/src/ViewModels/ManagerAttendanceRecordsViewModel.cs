using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Helpers;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using Microsoft.Extensions.Logging;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;
using AttendanceModel = Lornetia.MobileApp.Shared.Models.AttendanceModel;

namespace NorneVex.ViewModels;

/// <summary>
/// Lets a manager search employees and shows attendance items from Reuirements.ManagerAttendances.
/// </summary>
public class ManagerAttendanceRecordsViewModel : ListBaseViewModel
{
	private bool _employeeSelected;


	public bool EmployeeSelected { set => SetProperty(ref _employeeSelected, value); }

	[Display(Name = nameof(AppResources.Common_Employee), ResourceType = typeof(AppResources))]
	public EmployeeWrapper AssignedEmployeeWrapper { set => SetProperty(ref field, value); }


	public EmployeesCollection Employees { set => SetProperty(ref field, value); }

	public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

	public EmployeeAttendanceCollection Items
	{
		get;
		private set => SetProperty(ref field, value);
	}

	public ManagerAttendanceRecordsViewModel()
	{
		

		SearchEmployeeCommand = new AsyncRelayCommand<string>(OnSearchClickAsync);
		// Items refers to the collection held by Reuirements.
		Items = Reuirements.ManagerAttendances;
	}

	private async Task OnSearchClickAsync(string text)
	{
		await ProcessAndDoSafeAsync(async () =>
		{

			var result = await _service.EmployeesToManagerAsync(text);


			if (!string.IsNullOrEmpty(result.ErrorMessageKey))
				throw new Exception(result.ErrorMessageKey);

			// A missing Result counts as not passed; Employees is replaced only on success with
			// content.
			if ((result.Result?.Passed ?? false) && result.Content != null)
			{

				Employees = new(result.Content);
				return;

			}

			// With no server message, the generic failure text is shown.
			throw new Exception(result.Result?.Message ?? AppResources.Common_Faild);
		});
	}

}
