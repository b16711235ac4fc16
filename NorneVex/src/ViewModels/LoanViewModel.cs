/*
 * Collects a loan request (start date, month count, amount and note) from bound properties,
 * validates them against their data-annotation attributes and sends them through the injected
 * service. SubmitCommand runs OnSubmitCommand, which builds a LoanModel only when validation
 * reports no errors, hands it to SendAsync, and clears the form through ResetLoanData once
 * IsSuccess is set.
 */
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;

namespace NorneVex.ViewModels;
public class LoanViewModel : BaseViewModel
{
    /// <summary>
    /// Set in the constructor and used only to send the finished loan request.
    /// </summary>
    readonly IEssService _service;

    #region Private Fields
    DateTimeOffset? _startDate;
    int? _numberOfMonths;
    decimal? _amount;
    string _note;

    #endregion

    #region Properties
    public IAsyncRelayCommand SubmitCommand { get; }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.StartDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? StartDate
    {
        get => _startDate;
        // Whatever SetPropertyAndNotifyOnCompletion returns is discarded, so the setter does not
        // wait on it; every input property here follows the same pattern.
        set => _ = SetPropertyAndNotifyOnCompletion(ref _startDate, value);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.NumberOfMonths), ResourceType = typeof(AppResources))]
    public int? NumberOfMonths
    {
        get => _numberOfMonths;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _numberOfMonths, value);
    }

    [Display(Name = nameof(AppResources.SalaryPenalty_Amount), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Range(1, int.MaxValue)]
    public decimal? Amount
    {
        get => _amount;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _amount, value);
    }

    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Note
    {
        get => _note;
        set => _ = SetPropertyAndNotifyOnCompletion(ref _note, value);
    }
    #endregion

    #region Constructor
    public LoanViewModel(IEssService service)
    {
        _service = service;
        // Submission goes through this command, which calls OnSubmitCommand when executed.
        SubmitCommand = new AsyncRelayCommand(OnSubmitCommand);
    }
    #endregion

    #region Method
    private async Task OnSubmitCommand()
    {
        // Validation must come first, because the StartDate read below throws when the date is
        // null.
        ValidateAllProperties();

        if (!HasErrors)
        {
            // DateTime drops the picked date's offset and keeps its clock time; the Value reads
            // cannot hit null here because Required passed for each of them.
            var model = new LoanModel
            {
                StartDate = StartDate.Value.DateTime,
                NumberOfMonths = NumberOfMonths.Value,
                Amount = Amount.Value,
                Note = Note,
            };

            await SendAsync(() => _service.RequestLoan(model));

            // On failure the entered values stay so the user can correct them and resend.
            if (IsSuccess)
            {
                ResetLoanData();
            }
        }
    }

    private void ResetLoanData()
    {
        // Recorded validation errors are cleared before the fields are emptied, and then each
        // input property is set back to null.
        ResetErrors();
        StartDate = null;
        NumberOfMonths = null;
        Amount = null;
        Note = null;
    }
    #endregion
}
