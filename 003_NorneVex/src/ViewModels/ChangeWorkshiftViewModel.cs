using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;
using NorneVex.Helpers;
using NorneVex.Helpers.Commands;
using NorneVex.Models;
using NorneVex.Wrappers;

namespace NorneVex.ViewModels;

/// <summary>
/// View model for requesting a work-shift change; From, To and SelectedWorkshfit are required
/// before submission.
/// </summary>
public class ChangeWorkshiftViewModel(IEssService service) : BaseViewModel
{
    private readonly IEssService _service = service;
    private readonly IAsyncRelayCommand _submitCommand;
    private DateTimeOffset? _from;
    private DateTimeOffset? _to;

    public IAsyncRelayCommand SubmitCommand => this._submitCommand;

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.FromDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? From
    {
        private get => _from;
        set => SetProperty(ref _from, value);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.ToDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? To
    {
        private get => _to;
        set => SetProperty(ref _to, value);
    }

    public WorkshiftTypeCollection WorkshiftTypes { get; private set; }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
    public WorkshiftTypeWrapper SelectedWorkshfit
    {
        private get;
        set => SetProperty(ref field, value);
    }

    private readonly ICommand _searchWorkshiftCommand;

    public ICommand SearchWorkshiftCommand => this._searchWorkshiftCommand;

    public override void Validate()
    {
        base.Validate();
        // The selected shift wrapper validates itself, and its errors are copied under this
        // property's key so HasErrors reflects them.
        this.SelectedWorkshfit.Validate();
        this.ErrorsCollection[nameof(this.SelectedWorkshfit)].AddRange(this.SelectedWorkshfit.Errors);
    }

    /// <summary>
    /// Null or unrecognised args do nothing.
    /// </summary>
    private async Task SearchWorkshiftAsync(string args = null)
    {
        if (args != null)
        {
            if (args == ControlConstants.SEARCH_CLICK || args == ControlConstants.SEARCH_TEXTBOX_TEXT_CHANGED)
            {
                // A new search or changed text restarts paging from the first page.
                this.WorkshiftTypes.CurrentPage = 0;

                await this.WorkshiftTypes.LoadData();
            }
            else if (args == ControlConstants.SEARCH_LOAD_MORE)
            {
                // After a failed load, load-more retries the same page even if HasMore is false.
                if (this.WorkshiftTypes.HasError)
                {
                    await this.WorkshiftTypes.LoadData();
                    return;
                }

                if (this.WorkshiftTypes.HasMore)
                    await this.WorkshiftTypes.LoadData();
            }
        }
    }

    private async Task SubmitAsync()
    {
        this.Validate();

        if (!this.HasErrors)
        {
            this.IsBusy = true;

            var request = new WorkShiftRequestModel
            {
                FromDate = this.From.GetValueOrDefault().DateTime,
                ToDate = this.To.GetValueOrDefault().DateTime,
                WorkShiftTypeId = this.SelectedWorkshfit.ShiftTypeId
            };

            var response = await this._service.SubmitWorkshiftChange(request, CancellationToken.None);

            // Data is the success flag; on failure the exception is turned into a user-facing
            // message.
            if (response.Data)
            {
                this.ShowMessage(
                    AppResources.RequestSubmittedSuccessfully,
                    false,
                    AppResources.Ok,
                    new AsyncCommand(async () =>
                    {
                        // Pops two pages, returning past the form once the user confirms the
                        // message.
                        await Shell.Current.GoToAsync("../..");
                    }));
            }
            else
            {
                this.ShowMessage(ExceptionHelpers.GetAppException(response.Exception), false);
            }

            // Reached on both outcomes, so the busy state is always cleared after a submission
            // attempt.
            this.IsBusy = false;
        }
    }
}
