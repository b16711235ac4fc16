#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;

using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;


using NorneVex.Helpers.Commands;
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

    public CountryCollection Countries { get; private set; }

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

        #region Commands

        // Validation runs before the busy indicator starts, so an invalid form returns without
        // calling StartWorkAsync or EndWork.
        SubmitCommand ??= AsyncCommand(async () =>
        {
            if (!await ValidateAsync())
                return;

            await StartWorkAsync(
                message: AppResources.Loading,
                action: async () => await Task.Delay(1000)
            );

            try
            {
                // CountryId is sent as Guid.Empty, so SelectedCountry is required by validation
                // but its value is not part of the request.
                var addOvertime = new PerdiemModel()
                {
                    Id = Guid.Empty,
                    Date = From,
                    Date2 = To,
                    NetworkId = Guid.Empty,
                    Note = Note,
                    CountryId = Guid.Empty
                };


                await _service.AddPerdiemAsync(addOvertime);

                await NotifyAsync("Perdiem Request was successfully submitted.");

                await BackAsync();
            }
            catch (Exception e)
            {

                await NotifyAsync(AppResources.PleaseTryAgainLater);
            }
            finally
            {
                EndWork();
            }
        });

        // Searches countries by text and replaces the whole Countries collection with the results.
        SearchCountryCommand ??= AsyncCommand<string>(async text =>
        {
            // A null query clears the list without calling the service or starting the busy state.
            if (text is null)
            {
                // Countries has no change notification in its setter, so a binding sees a new
                // collection only if it is refreshed by other means.
                Countries = [];
                return;
            }

            await StartWorkAsync(
                message: AppResources.Loading,
                action: async () => await Task.Delay(0)
            );

            try
            {
                var results = await _service.FilterCountriesAsync(
                    text
                );

                Countries = new(results);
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

    private void OnFromSelected()
    {

    }

    public ICommand SelectFromCommand { get; }

    #endregion
}
