/*
 * Collects a date, a reason, an amount and an optional invoice file for a purchase request. Submit
 * validates the annotated properties and runs a short busy phase. It then builds a PurchaseModel,
 * converts the attachment into a media model and passes both to the service. On success it
 * notifies and navigates back; any exception shows the generic error, and EndWork ends the busy
 * state in either case once the try block is entered.
 */
#nullable enable

using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Threading.Tasks;

using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;

using CommunityToolkit.Mvvm.Input;

using Windows.Storage.Pickers;
using Windows.Storage.Streams;

using static System.Net.Mime.MediaTypeNames;
using Windows.Storage;


namespace NorneVex.ViewModels;

/// <summary>
/// Purchase form; an optional invoice file is sent with the request.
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

    /// <summary>
    /// Required only rejects a null Amount, so zero or a negative decimal passes validation.
    /// </summary>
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


    /// <summary>
    /// This property has no Required attribute, so the form validates without a file. Nothing in
    /// this class assigns it.
    /// </summary>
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

            // An 800 ms pause runs as the busy phase before anything is built or sent.
            await StartWorkAsync(
                message: AppResources.FaceCapture_Submitting,
                action: async () => await Task.Delay(800)
            );

            try
            {
                // Date is read with ?., so a null Date gives a null DateTime instead of throwing.
                var model = new PurchaseModel()
                {
                    Date = Date?.DateTime,
                    PurchaseReason = PurchaseReason,
                    Amount = Amount,
                };

                // Without an attachment the request is sent with none.
                var media = await Attachment.ConvertIntoMediaModelAsync();

                // This runs only after the file is read; a failed read skips it and shows the
                // retry message.
                await _service.RequestPurchase(model, media);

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

        #endregion
    }

    #endregion
}
