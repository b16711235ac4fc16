#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Threading.Tasks;

using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

using NorneVex.Helpers.Commands;

using Windows.Storage.Pickers;
using Windows.Storage.Streams;

using static System.Net.Mime.MediaTypeNames;
using Windows.Storage;


namespace NorneVex.ViewModels;

/// <summary>
/// Purchase form; an optional invoice file is uploaded first and the returned media id is attached
/// to the request.
/// </summary>
public class PurchaseViewModel : BaseViewModel
{
    #region Fields

    private readonly IEssService _service;

    #endregion

    #region Properties

    #region Commands

    public IAsyncRelayCommand SubmitCommand { get; }

    #endregion

    #region Public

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

    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    [Display(Name = nameof(AppResources.PurchaseReason), ResourceType = typeof(AppResources))]
    public string PurchaseReason
    {
        get;
        set => SetProperty(ref field, value);
    }

    [Display(Name = nameof(AppResources.SalaryPenalty_Amount), ResourceType = typeof(AppResources))]
    [Required(
        ErrorMessageResourceName = nameof(AppResources.Validation_Required),
        ErrorMessageResourceType = typeof(AppResources)
    )]
    public decimal? Amount
    {
        get;
        set => SetProperty(ref field, value);
    }


    [Display(Name = nameof(AppResources.Invoice), ResourceType = typeof(AppResources))]
    public StorageFile? Attachment
    {
        get;
        set => SetProperty(ref field, value);
    }

    #endregion

    #endregion

    #region Ctor

    public PurchaseViewModel(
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
                action: async () => await Task.Delay(800)
            );

            try
            {
                var model = new PurchaseModel()
                {
                    Id = Guid.Empty,
                    Date = Date,
                    Reason = PurchaseReason,
                    Amount = Amount,
                    NetworkId = Guid.Empty,
                };

                // Declared outside the inner try so the finally block can dispose it even when the
                // upload throws.
                Stream? stream = null;
                try
                {
                    if (Attachment is not null)
                        stream = await Attachment.OpenStreamForReadAsync();

                    // Without an attachment no upload happens and AttachmentId stays null.
                    var media = stream is null
                        ? null
                        : await _service.UploadMediaAsync(
                            bytes: stream,
                            fileName: Attachment!.Name
                        );

                    // A null upload result also leaves AttachmentId null; the request is still
                    // sent.
                    model.AttachmentId = media?.Id;

                }
                finally
                {
                    // The stream is closed before AddPurchaseAsync, so it is never held open
                    // during the second call.
                    if (stream is not null)
                        await stream.DisposeAsync();
                }

                // This runs only after the upload finishes; a failed upload skips it and shows the
                // retry message.
                await _service.AddPurchaseAsync(model);

                await NotifyAsync("Purchase request was successfully submitted.");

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

        #endregion
    }

    #endregion
}
