/*
 * Backs a form that files an employee's resignation: the user searches for and picks an employee,
 * then enters a last working day and notes and submits. Each editable property re-validates itself
 * in its setter through the reflective ValidateProperty helper. SearchEmployeeCommand fills
 * Employees from the service, while a one-shot flag set through EmployeeSelected makes the next
 * non-blank search return without querying. SubmitAsync validates everything, sends the request,
 * broadcasts the created record and navigates back.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Messages;
using NorneVex.Models;
using NorneVex.Wrappers;
using Microsoft.Extensions.Logging;

namespace NorneVex.ViewModels;
public class AssignResignationViewModel : BaseViewModel
{
    /// <summary>
    /// Service used both to look up employees by text and to file the resignation.
    /// </summary>
    private readonly IEssService _service;

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    /// <summary>
    /// One-shot flag, set from outside through EmployeeSelected and cleared by the next non-blank
    /// search, which then returns without querying.
    /// </summary>
    private bool _employeeSelected;

    [Display(Name = nameof(AppResources.LastWorkingDay), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    public DateTimeOffset? Date
    {
        get;
        set
        {
            SetProperty(ref field, value);
            // SetProperty stores the value first, and ValidateProperty then reads the property
            // back by reflection under the setter's caller name ("Date"), so the new value is the
            // one checked.
            ValidateProperty();
        }
    }

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    public string Note
    {
        get;
        set
        {
            SetProperty(ref field, value);
            ValidateProperty();
        }
    }

    /// <summary>
    /// Write-only, so a true value here skips exactly one later non-blank search.
    /// </summary>
    public bool EmployeeSelected
    {
        set
        {
            _employeeSelected = value;
        }
    }

    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    public EmployeeWrapper? AssignedEmployeeWrapper
    {
        get;
        set
        {
            SetProperty(ref field, value);
            ValidateProperty();
        }
    }

    public EmployeesCollection Employees
    {
        get;
        set => SetProperty(ref field, value);
    }

    public AssignResignationViewModel(IEssService service)
    {
        _service = service;
        // DateTime.Now converts implicitly to a DateTimeOffset with the local offset, and because
        // the setter runs, the date is validated from the start.
        Date = DateTime.Now;

        SubmitCommand = new AsyncRelayCommand(SubmitAsync);
        // The null second argument supplies no can-execute check, and the one-second TimeSpan is
        // handed to the command helper.
        SearchEmployeeCommand = new AsyncRelayCommand<string?>(
            SearchEmployeeAsync,
            null,
            TimeSpan.FromSeconds(1)
        );
    }

    private async Task SubmitAsync()
    {
        // IsBusy is reset in finally, so it ends false after an early return, a failure or a
        // successful submit.
        IsBusy = true;
        try
        {
            if (!await ValidateAsync())
            {
                return;
            }

            // Required passes for any non-null wrapper, so this catches a wrapper whose Data is
            // still empty and reports the Employee field as required.
            if (AssignedEmployeeWrapper?.Data is null)
            {
                await NotifyAsync($"{AppResources.Employee}: {AppResources.Validation_Required}");
                return;
            }

            // Date!.Value.Date keeps only the calendar date and drops the time and offset, and
            // Note is non-null here because its Required check passed.
            var data = await _service.AddResignationAsync(new()
            {
                EmployeeId = AssignedEmployeeWrapper.EmployeeId,
                LastWorkingDate = Date!.Value.Date,
                Notes = Note!,
            });

            // The other screens are notified and the modal closed only when the service returns a
            // filed record. Otherwise the form stays open with its input intact.
            if (data is not null)
            {
                WeakReferenceMessenger.Default.Send(new AssignResignationSentMessage(data));
                await BackAsync();
            }
        }
        catch (Exception ex)
        {
            await HandleException(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    private async Task SearchEmployeeAsync(string? text)
    {
        IsBusy = true;

        try
        {
            // Blank or whitespace-only text such as "  " empties the result list, and because this
            // check runs before the flag check, a blank query leaves the flag set.
            if ((string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(text.Trim())))
            {
                Employees = [];
                return;
            }

            if (_employeeSelected)
            {
                _employeeSelected = false;
                return;
            }

            // Once an employee is chosen (the wrapper and its Data are both set), further typing
            // does not query again.
            if (AssignedEmployeeWrapper is not null && AssignedEmployeeWrapper.Data is not null)
            {
                return;
            }

            var response = await _service.SerachForemployee(text);
            if (response is not null && response.Count > 0)
            {
                // The spread copies the results into a new EmployeesCollection, while a null or
                // empty response keeps the old list and shows an empty-result notice.
                Employees = [.. response];
            }
            else
            {
                await NotifyAsync(AppResources.EmptyResult);
            }
        }
        catch (Exception exception)
        {
            await HandleException(exception);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Checks the calling property's current value against its rules.
    /// </summary>
    private void ValidateProperty([CallerMemberName] string propertyName = "") => ValidateProperty(GetType().GetProperty(propertyName)!.GetValue(this)!, propertyName);
}
