/*
 * Collects an out-of-office request (date, start time, end time and description) and submits it
 * through IEssService. Each property setter goes through SetProperty, so bound views see every
 * change. The single submit command runs in a fixed order: validation, a busy phase opened by
 * StartWorkAsync, building an OutOfOfficeModel from the current property values, the service call,
 * a success notice and navigating back. EndWork closes the busy phase whether the submission
 * succeeds or fails.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

using CommunityToolkit.Mvvm.Input;


namespace NorneVex.ViewModels;

public class OutOfOfficeViewModel : BaseViewModel
{
    #region Fields

    /// <summary>
    /// Injected request service; the submit command is its only user in this class.
    /// </summary>
    private readonly IEssService _service;

    #endregion

    #region Properties

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }

    #endregion

    #region Public

    /// <summary>
    /// The Display and Required attributes name their text through AppResources keys, so the field
    /// label and the error message both come from the localized resources.
    /// </summary>
    [Display(Name = nameof(AppResources.Date), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    public DateTimeOffset? Date
    {
        get;
        set => SetProperty(ref field, value);
    }

    [Display(Name = nameof(AppResources.From), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    public TimeSpan? From
    {
        get;
        set => SetProperty(ref field, value);
    }

    [Display(Name = nameof(AppResources.To), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    public TimeSpan? To
    {
        get;
        set => SetProperty(ref field, value);
    }

    public TimeSpan TotalTime { get; }

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(AppResources))]
    public string Description
    {
        get;
        set => SetProperty(ref field, value);
    }

    #endregion

    #endregion

    #region Ctor

    public OutOfOfficeViewModel(
        IEssService service
    ) : base()
    {
        _service = service;

        #region Commands

        // The property is get-only and still null inside the constructor, so the ??= always
        // assigns the command here.
        SubmitCommand ??= AsyncCommand(async () =>
        {
            // When validation fails, the command returns before the busy phase starts, so there is
            // no unmatched EndWork call.
            if (!await ValidateAsync())
                return;

            // This is awaited before the try block, so the busy phase with its submitting message
            // and its one-second delay action completes before the request is built.
            await StartWorkAsync(
                message: AppResources.FaceCapture_Submitting,
                action: async () => await Task.Delay(1000)
            );

            // Date.Value throws if Date is null, and the catch below turns that into the general
            // error. DateTime keeps the clock date and time but drops the offset.
            try
            {
                // The model carries only the form values. TotalTime is not sent.
                var outOfOffice = new OutOfOfficeModel()
                {
                    Date = Date.Value.DateTime,
                    From = From,
                    To = To,
                    Description = Description
                };


                // This is awaited before the success notice, so the notice and back navigation
                // happen only after the service call completes without throwing.
                await _service.RequestOutOfOffice(outOfOffice);

                await NotifyAsync(AppResources.OperationSuccess);

                await BackAsync();
            }
            catch (Exception e)
            {

                // Any exception from building the model, the service call, the notice or the
                // navigation ends up here: the user sees the general error and no further step of
                // the sequence runs.
                await NotifyAsync(AppResources.GeneralError);
            }
            finally
            {
                // This runs on both paths and closes the busy phase opened by StartWorkAsync.
                EndWork();
            }
        });

        #endregion
    }

    #endregion
    #region Methods
    #endregion
}
