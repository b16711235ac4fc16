/*
 * Loads the employee's violations into a collection and copies that collection's empty and error
 * state into its own bindable flags. OnLoadedAsync and RefreshCommand both run RefreshDataAsync,
 * which drives the collection's own refresh command.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using Lornetia.MobileApp.Shared.Resx;

namespace NorneVex.ViewModels
{
	public class EmployeeViolationsViewModel : BaseViewModel
	{
		private bool _isLoading = default;
		public bool IsLoading
		{
			get => _isLoading;
			set => SetProperty(ref _isLoading, value);
		}
		private bool _hasError = false;
		public bool HasError
		{
			get => _hasError;
			set => SetProperty(ref _hasError, value);
		}
		private bool _isEmpty = false;
		public bool IsEmpty
		{
			get => _isEmpty;
			set => SetProperty(ref _isEmpty, value);
		}
		private string _errorMessage = default!;
		public string ErrorMessage
		{
			get => _errorMessage;
			set => SetProperty(ref _errorMessage, value);
		}

		public EmployeeViolationCollection Items { get; private set; }
		public IAsyncRelayCommand RefreshCommand { get; }


		private readonly ILogger Logger;

		public EmployeeViolationsViewModel(IEmployeeService service, INavigationService navigation, ILogger<EmployeeViolationsViewModel> logger)
		{
			Logger = logger;
			// The collection gets the employee service plus whatever OpenDetails builds from the
			// navigation service and the violation details page url.
			Items = new(service, EmployeeViolationCollection.OpenDetails(navigation, PageUrls.VIOLATION_DETAILS));
			RefreshCommand = new AsyncRelayCommand(RefreshDataAsync);
		}

		public override Task OnLoadedAsync() => RefreshCommand.ExecuteAsync(null);

		private async Task RefreshDataAsync()
		{
			try
			{
				// The message is cleared up front, while HasError keeps its old value until the
				// refresh finishes and overwrites it.
				ErrorMessage = default!;
				IsLoading = true;
				#region Logger
				Logger.LogTrace("RefreshDataAsync called in EmployeeViolationsViewModel");
				Logger.LogDebug("Fetching employee Violations...");
				#endregion
				await Items.RefreshCommand.ExecuteAsync(null);
				// The collection's empty flag, error flag and message are copied after its
				// refresh, so an error it reports without throwing still reaches the page.
				IsEmpty = Items.HasNoItem;
				(HasError, ErrorMessage) = (Items.HasError, Items.ErrorMessage);
			}
			catch (Exception ex)
			{
				// Only a thrown exception lands here; IsEmpty then keeps its previous value.
				HasError = true;
				ErrorMessage = ex.Message;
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
