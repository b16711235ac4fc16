/*
 * Collects a remote-work request (a date and a note) and submits it through IEssService. The
 * submit command runs in a fixed order: validation, a busy phase, building a
 * RemoteWorkRequestModel, the service call, a success notice and navigating back. EndWork sits in
 * a finally block after the busy phase.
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

public class RemoteWorkViewModel : BaseViewModel
{
    #region Fields

    private readonly IEssService _service;

    #endregion

    #region Properties

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }

    #endregion

    #region Public

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.Date_RemoteWork), ResourceType = typeof(AppResources))]
    public DateTimeOffset? Date
    {
        get;
        set => SetProperty(ref field, value);
    }

    /// <summary>
    /// Unlike Date, this property carries no Required attribute, and its value is passed to the
    /// model as it stands.
    /// </summary>
    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(AppResources))]
    public string Note
    {
        get;
        set => SetProperty(ref field, value);
    }

    #endregion

    #endregion

    #region Ctor

    public RemoteWorkViewModel(
        IEssService service
    ) : base()
    {
        _service = service;

        #region Commands

        SubmitCommand ??= AsyncCommand(async () =>
        {
            if (!await ValidateAsync())
                return;

            // The action is the Wait method of a 1.5-second delay task. The task is created when
            // this argument is evaluated, so running the action blocks the calling thread until
            // that delay has elapsed.
            await StartWorkAsync(
                message: AppResources.FaceCapture_Submitting,
                action: Task.Delay(1500).Wait
            );

            try
            {
                // A null Date falls back to the current UTC time; DateTime then keeps the clock
                // value and drops the offset.
                var model = new RemoteWorkRequestModel()
                {
                    Date = (Date ?? DateTimeOffset.UtcNow).DateTime,
                    Note = Note
                };


                await _service.RequestRemoteWork(model);

                await NotifyAsync(AppResources.OperationSuccess);

                await BackAsync();
            }
            catch (Exception e)
            {

                // Any failure inside the try shows the general error and skips back navigation.
                await NotifyAsync(AppResources.GeneralError);
            }
            finally
            {
                // This closes the busy phase on both paths.
                EndWork();
            }
        });

        #endregion
    }

    #endregion
}
