/*
 * Backs a form that requests a salary letter for an employee: the user searches for and picks an
 * employee, enters recipient names in Arabic and English and a justification, ticks the language
 * options and submits. Property setters re-validate themselves through the reflective
 * ValidateProperty helper. Searching works as in the resignation form: blank text clears
 * Employees, a one-shot EmployeeSelected flag skips one search, and an already chosen employee
 * stops further queries. SubmitAsync maps the form onto the service request, broadcasts the
 * created record and navigates back.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Models.Enums;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Messages;
using NorneVex.Models;
using NorneVex.Wrappers;
using Microsoft.Extensions.Logging;

namespace NorneVex.ViewModels;
public class AssignSalaryLetterViewModel : BaseViewModel
{
    /// <summary>
    /// Service used for the employee lookup and for filing the letter.
    /// </summary>
    private readonly IEssService _service;

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchEmployeeCommand { get; }

    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    [Display(Name = nameof(AppResources.DirectedTo), ResourceType = typeof(AppResources))]
    public string ToArabic
    {
        get;
        set
        {
            SetProperty(ref field, value);
            // SetProperty stores the value first, and ValidateProperty then reads the property
            // back by reflection under the setter's caller name ("ToArabic"), so the new value is
            // the one checked.
            ValidateProperty();
        }
    }

    [Display(Name = nameof(AppResources.DirectedToEnglish), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    public string ToEnglish
    {
        get;
        set
        {
            SetProperty(ref field, value);
            ValidateProperty();
        }
    }

    [Display(Name = nameof(AppResources.InArabic), ResourceType = typeof(AppResources))]
    public bool InArabic
    {
        get;
        set
        {
            SetProperty(ref field, value);
            ValidateProperty();
        }
    }

    [Display(Name = nameof(AppResources.InEnglish), ResourceType = typeof(AppResources))]
    public bool InEnglish
    {
        get;
        set
        {
            SetProperty(ref field, value);
            ValidateProperty();
        }
    }

    [Display(Name = nameof(AppResources.Justification), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    public string Justiciation
    {
        get;
        set
        {
            SetProperty(ref field, value);
            ValidateProperty();
        }
    }

    /// <summary>
    /// One-shot flag, set through EmployeeSelected and cleared by the next non-blank search, which
    /// then returns without querying.
    /// </summary>
    private bool _employeeSelected;

    public bool EmployeeSelected
    {
        set
        {
            _employeeSelected = value;
        }
    }

    [Required(ErrorMessageResourceType = typeof(AppResources), ErrorMessageResourceName = nameof(AppResources.Validation_Required))]
    [Display(Name = nameof(AppResources.Employee), ResourceType = typeof(AppResources))]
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

    public AssignSalaryLetterViewModel(IEssService service, IServiceProvider provider)
    {
        _service = service;

        // The |= operator can only turn these flags on, never off, and each helper returns true
        // only when the assigned wrapper's Data, its inner Data and PersonalInfo are all non-null
        // and the matching full name is not blank.
        InArabic |= HasArabicName();
        InEnglish |= HasEnglishName();

        SubmitCommand = new AsyncRelayCommand(SubmitAsync);
        // The null second argument supplies no can-execute check, and the one-second TimeSpan is
        // handed to the command helper.
        SearchEmployeeCommand = new AsyncRelayCommand<string?>(
            SearchEmployeeAsync,
            null,
            TimeSpan.FromSeconds(1)
        );
    }

    private bool HasArabicName()
    {
        // Any null link in the chain short-circuits to false, and a name made only of spaces also
        // counts as missing.
        return AssignedEmployeeWrapper?.Data?.Data?.PersonalInfo is not null
            && !string.IsNullOrWhiteSpace(AssignedEmployeeWrapper.Data.Data.PersonalInfo.FullNameAr);
    }

    private bool HasEnglishName()
    {
        return AssignedEmployeeWrapper?.Data?.Data?.PersonalInfo is not null
            && !string.IsNullOrWhiteSpace(AssignedEmployeeWrapper.Data.Data.PersonalInfo.FullNameEn);
    }

    private async Task SubmitAsync()
    {
        // IsBusy returns to false in finally after an early return, a failure or a success.
        IsBusy = true;
        try
        {
            // The null test repeats the Required rule so the wrapper can be dereferenced below;
            // unlike the resignation form, a wrapper with null Data is not rejected here.
            if (!await ValidateAsync() || AssignedEmployeeWrapper is null)
            {
                return;
            }

            // Justiciation fills both language notes, and both allowance flags become true when
            // either language box is ticked. LanguageId is Arabic whenever InArabic is set and
            // English otherwise, so with both boxes ticked Arabic is sent, and with neither ticked
            // English is sent.
            var data = await _service.AddSalaryLetterAsync(new()
            {
                NoteAr = Justiciation,
                NoteEn = Justiciation,
                RecipientNameAr = ToArabic,
                RecipientNameEn = ToEnglish,
                EmployeeId = AssignedEmployeeWrapper.EmployeeId,
                IncludesHousingAllowance = InArabic || InEnglish,
                IncludesTransportAllowance = InArabic || InEnglish,
                LanguageId = InArabic ? (int)Language.Arabic : (int)Language.English,
            });

            // Besides a returned record, a non-null Parent on the wrapper is required before other
            // screens are notified and the modal is closed. Otherwise the dialog stays open.
            if (data is not null && AssignedEmployeeWrapper is not null && AssignedEmployeeWrapper.Parent is not null)
            {
                // WeakReferenceMessenger holds recipients weakly, so only screens still alive and
                // registered for this message type receive the record.
                WeakReferenceMessenger.Default.Send(new AssignSalaryLetterSentMessage(data));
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
            // Blank or whitespace-only text such as "  " empties the result list, and this runs
            // before the flag check, so a blank query leaves the flag set.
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

            // Once an employee with non-null Data is chosen, typing does not query the service
            // again.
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
