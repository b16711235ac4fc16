/*
 * Lets the signed-in user capture a face photo and register it under their own id.
 * UseCameraCommand stores a non-null capture in Attachment, and SubmitCommand turns that file into
 * a media model, reloads User and sends both to AddEmployeeFaceRecognition. A non-null reply shows
 * success and navigates back, while a null reply or a BusinessException shows a danger alert.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Controls;
using NorneVex.Interfaces;
using NorneVex.Wrappers;
using Windows.Storage;

namespace NorneVex.ViewModels;

public partial class AddMyFaceViewModel : BaseViewModel 
{
	private readonly IEmployeeService _service;
	private readonly IFaceCaptureService _faceCaptureService;
    private readonly ITokenProvider _tokenProvider;
	private readonly IAsyncRelayCommand _submitCommand;
	private readonly IAsyncRelayCommand _useCameraCommand;
	private StorageFile? attachment;

    public IAsyncRelayCommand SubmitCommand { get;}
	public IAsyncRelayCommand UseCameraCommand { get;}

    [Display(Name = nameof(AppResources.EmpImage), ResourceType = typeof(AppResources))]
	public StorageFile? Attachment { get => attachment; set => SetValue(ref attachment, value); }

    /// <summary>
    /// User is assigned only after the base constructor has run, so the base constructor's reload
    /// is skipped; submit reloads User before it reads the id.
    /// </summary>
    public AddMyFaceViewModel(IEmployeeService service, IFaceCaptureService faceCaptureService, ITokenProvider tokenProvider, UserManager user)
	{
		_service = service;
		_faceCaptureService = faceCaptureService;
        _tokenProvider = tokenProvider;
        User = user;

        SubmitCommand =AsyncCommand(DoSumbitAsync);
		UseCameraCommand = AsyncCommand(UsCameraAsync);
		
	}

	async Task DoSumbitAsync()
	{
		try
		{
			Validate();
			// Without an attachment the face is submitted with no image, which the server refuses.
			var media = await Attachment.ConvertIntoMediaModelAsync();
			// The face is recorded for the signed-in user, reloaded here.
			await User.ReloadAsync();
			var Result = await _service.AddEmployeeFaceRecognition(new EmployeeModel { Id = User.CurrentUser.Id, Attachment = media });
            if (Result != null)
            {
				await NotifyAsync(AppResources.OperationSuccess);
                await BackAsync();
            }
            else
				await NavService.ShowAlert(AppResources.OperationFailed, AlertType.Danger);
		}
		catch (BusinessException ex)
		{
            // Only BusinessException is caught here, so other exception types leave the method,
            // with IsBusy still reset by the finally block.
            await NavService.ShowAlert(ex.Message, AlertType.Danger);
        }
		finally { IsBusy = false; }

		
    }
	async Task UsCameraAsync()
	{
		try
		{
			var result=await _faceCaptureService.CaptureFaceAsync();
            // A null result means no photo was taken, so any earlier attachment is kept.
            if (result != null)
            {
                this.Attachment = result;
            }
        }
		catch (Exception ex)
		{
			// Any capture failure shows the generic OperationFailed alert instead of the
			// exception's message, and Attachment keeps its previous value.
			await NavService.ShowAlert(AppResources.OperationFailed, AlertType.Danger);
		}

    }
}
