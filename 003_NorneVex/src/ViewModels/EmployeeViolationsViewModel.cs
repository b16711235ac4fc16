using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Core.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Helpers.Extensions;
using NorneVex.Models;
using NorneVex.Wrappers;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace NorneVex.ViewModels
{
	public class EmployeeViolationsViewModel : BaseViewModel
	{
		private bool _isLoading = default;
		public bool IsLoading
		{
			set => SetExpressionProperty(ref _isLoading, value);
		}
		private bool _hasError = false;
		public bool HasError
		{
			set => SetExpressionProperty(ref _hasError, value);
		}
		private bool _isEmpty = false;
		public bool IsEmpty
		{
			set => SetExpressionProperty(ref _isEmpty, value);
		}
		private string _errorMessage = default!;
		public string ErrorMessage
		{
			set => SetExpressionProperty(ref _errorMessage, value);
		}

		/// <summary>
		/// The collection is created at construction, so bindings never see null before the first
		/// refresh.
		/// </summary>
		public EmployeeViolationCollection Items { get; private set; } = new();
		public IAsyncRelayCommand RefreshCommand { get; }


		public EmployeeViolationsViewModel()
		{
			RefreshCommand = new AsyncRelayCommand(RefreshDataAsync);
		}

		/// <summary>
		/// The loading flag is set inside the try and cleared in finally, so it always ends false
		/// even when logging throws.
		/// </summary>
		private async Task RefreshDataAsync()
		{
			try
			{
				// The old message is cleared before each refresh so a past failure is not shown
				// beside a new load.
				ErrorMessage = default!;
				IsLoading = true;
				#region Logger
				Logger.LogTrace("RefreshDataAsync called in EmployeeViolationsViewModel");
				Logger.LogDebug("Fetching employee Violations...");
				#endregion
			}
			catch (Exception ex)
			{
				#region Logger
				Logger.LogError(ex, "Exception occurred in RefreshDataAsync (EmployeeViolationsViewModel)");
				#endregion
			}
			finally
			{
				IsLoading = false;
			}
		}
	}
}
