/*
 * Collects a date range, a note and a country for a per-diem request and submits them through the
 * injected service. The Countries collection is built from the same service in the constructor and
 * filled on load through its RefreshCommand. SearchCountryCommand sets its SearchString before
 * refreshing it. Submit validates the annotated properties first, then runs a one-second busy
 * phase and builds a PerdiemModel from the form values. On success it notifies and navigates back;
 * any exception shows the generic error, and EndWork runs in both cases once the try block is
 * entered.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;

using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;


using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;


namespace NorneVex.ViewModels;

/// <summary>
/// Per-diem form for a date range and a country picked from a server-side search.
/// </summary>
public class PerdiemViewModel : BaseViewModel
{
    #region Fields

    private readonly IEssService _service;

    /// <summary>
    /// Holds the default DateTimeOffset value until a binding or caller assigns ToMinimum.
    /// </summary>
    private DateTimeOffset _toMinimum;

    #endregion

    #region Properties

    #region Commands

    /// <summary>
    /// Exposed for binding the lower limit of the To date picker; nothing in this class sets it.
    /// </summary>
    public DateTimeOffset ToMinimum
    {
        get => _toMinimum;
        set => SetProperty(ref _toMinimum, value);
    }

    public IAsyncRelayCommand SubmitCommand { get; }

    public IAsyncRelayCommand<string> SearchCountryCommand { get; }

    #endregion

    #region Public

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.FromDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? From
    {
        get;
        set => SetProperty(ref field, value);
    }

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.ToDate), ResourceType = typeof(AppResources))]
    public DateTimeOffset? To
    {
        get;
        set => SetProperty(ref field, value);
    }

    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    public string Note
    {
        get;
        set => SetProperty(ref field, value);
    }

    /// <summary>
    /// Created once in the constructor and never reassigned in this class, so bindings keep the
    /// same instance while its contents change through Clear and RefreshCommand.
    /// </summary>
    public CountryCollection Countries { get; private set; }

    /// <summary>
    /// Submit reads SelectedCountry.Id with no null check, so it relies on this Required attribute
    /// making ValidateAsync fail while no country is picked.
    /// </summary>
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.Country), ResourceType = typeof(AppResources))]
    public CountryWrapper SelectedCountry
    {
        get;
        set => SetProperty(ref field, value);
    }

    #endregion

    #endregion

    #region Ctor

    public PerdiemViewModel(
        IEssService service
    ) : base()
    {
        _service = service;
        Countries = new CountryCollection(service);

        #region Commands

        // Validation runs before the busy indicator starts, so an invalid form returns without
        // calling StartWorkAsync or EndWork.
        SubmitCommand ??= AsyncCommand(async () =>
        {
            if (!await ValidateAsync())
                return;

            await StartWorkAsync(
                message: AppResources.FaceCapture_Submitting,
                action: async () => await Task.Delay(1000)
            );

            try
            {
                // From and To are read with .Value, which relies on validation having rejected
                // empty dates. DateTime drops the offset and keeps the clock time as entered, so
                // 2:00 +03:00 becomes 2:00.
                var perdiem = new PerdiemModel()
                {
                    From = From.Value.DateTime,
                    To = To.Value.DateTime,
                    Note = Note,
                    CountryId = SelectedCountry.Id
                };


                await _service.RequestPerdiem(perdiem);

                await NotifyAsync(AppResources.OperationSuccess);

                await BackAsync();
            }
            catch (Exception e)
            {

                await NotifyAsync(AppResources.GeneralError);
            }
            finally
            {
                EndWork();
            }
        });

        // Searches countries by text and refills the Countries collection with the results.
        SearchCountryCommand ??= AsyncCommand<string>(async text =>
        {
            // A null query clears the list without calling the service or starting the busy state.
            if (text is null)
            {
                Countries.Clear();
                return;
            }

            // Task.Delay(0) starts the busy phase with no pause before the search runs.
            await StartWorkAsync(
                message: AppResources.FaceCapture_Submitting,
                action: async () => await Task.Delay(0)
            );

            try
            {
                // SearchString is set before the refresh is run, so the refresh sees the new text.
                // An empty string still goes through this path; only null takes the clear branch
                // above.
                Countries.SearchString = text;
                await Countries.RefreshCommand.ExecuteAsync(null);
            }
            catch (Exception e)
            {
                // Unlike Submit, the raw exception message is shown to the user here.
                await NotifyAsync(e.Message);
            }
            finally
            {
                EndWork();
            }
        });

        SelectFromCommand = new RelayCommand(OnFromSelected);

        #endregion
    }

    #endregion

    #region Methods

    /// <summary>
    /// The collection is filled when the view loads, without the busy indicator or a try block. The
    /// task is returned directly, so a failed refresh surfaces to whoever awaits OnLoadedAsync.
    /// </summary>
    public override Task OnLoadedAsync() => Countries.RefreshCommand.ExecuteAsync(null);

    private void OnFromSelected()
    {

    }

    public ICommand SelectFromCommand { get; }

    #endregion
}
