/*
 * Collects a date range and a shift type and sends a shift-change request through the service. The
 * constructor wires three commands: submit, a search that filters the shift-type collection, and
 * an on-load search with no text. Submission validates the annotated properties first and builds
 * the request only when no errors remain.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using Lornetia.MobileApp.Core.Extensions;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Resx;
using Lornetia.MobileApp.Shared.Models;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;
using NorneVex.Helpers;

namespace NorneVex.ViewModels;

/// <summary>
/// View model for requesting a work-shift change; From, To and SelectedWorkshfit are required
/// before submission.
/// </summary>
public class ChangeWorkshiftViewModel : BaseViewModel
{
    private readonly IEssService _service;
    private readonly IAsyncRelayCommand _submitCommand;
    private DateTimeOffset? _from;
    private DateTimeOffset? _to;

    public IAsyncRelayCommand SubmitCommand => this._submitCommand;

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.FromDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? From
    {
        get => _from;
        set => SetProperty(ref _from, value);
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.ToDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? To
    {
        get => _to;
        set => SetProperty(ref _to, value);
    }

    public WorkshiftTypeCollection WorkshiftTypes { get; private set; }

    public ChangeWorkshiftViewModel(IEssService service, IAttendanceService attendanceService)
    {
        _service = service;
        // The attendance service is used only by this collection, which does the shift-type
        // lookups and paging.
        WorkshiftTypes = new WorkshiftTypeCollection(attendanceService);
        _submitCommand = new AsyncRelayCommand(SubmitAsync);
        // Assigned here because the readonly field declared further down can only be set in the
        // constructor.
        _searchWorkshiftCommand = new AsyncRelayCommand<string>(SearchWorkshiftAsync);
        // The shift types are listed once the page has loaded.
        OnLoadedCommand = new AsyncRelayCommand(() => SearchWorkshiftAsync());
    }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.WorkShift), ResourceType = typeof(AppResources))]
    public WorkshiftTypeWrapper SelectedWorkshfit
    {
        get;
        set => SetProperty(ref field, value);
    }

    private readonly ICommand _searchWorkshiftCommand;

    public ICommand SearchWorkshiftCommand => this._searchWorkshiftCommand;

    public override void Validate()
    {
        base.Validate();
    }

    /// <summary>
    /// The search text restarts paging from the first page.
    /// </summary>
    private async Task SearchWorkshiftAsync(string args = null)
    {
        // The search text is set before the refresh so the refresh runs with it; the on-load
        // command passes null here.
        this.WorkshiftTypes.SearchString = args;

        await this.WorkshiftTypes.RefreshCommand.ExecuteAsync(null);
    }

    private async Task SubmitAsync()
    {
        // Validation has to run before the HasErrors check, which reports its result.
        this.ValidateModel();

        if (!this.HasErrors)
        {
            var request = new WorkShiftRequestModel
            {
                From = this.From.GetValueOrDefault().DateTime,
                To = this.To.GetValueOrDefault().DateTime,
                WorkShiftId = this.SelectedWorkshfit.Id
            };

            // The outcome is shown; a stored request closes the form.
            await SendAsync(() => this._service.RequestWorkShift(request));
        }
    }
}
