using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Lornetia.MobileApp.Core;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Core.Models;
using Lornetia.MobileApp.Core.ViewModels;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
using NorneVex.Interfaces;
using NorneVex.Utilities;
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

    public AddMyFaceViewModel(IEmployeeService service, IFaceCaptureService faceCaptureService, ITokenProvider tokenProvider)
	{
		_service = service;
		_faceCaptureService = faceCaptureService;
        _tokenProvider = tokenProvider;

        SubmitCommand =Command(DoSumbitAsync);
		UseCameraCommand = Command(UsCameraAsync);
		
	}

	async Task DoSumbitAsync()
	{
		try
		{
			Validate();
			string? path = null;
			// Without an attachment the face is submitted with a null file name.
			if (attachment is not null)
			{
				var media = await _service.UploadMediaAsync(new MediaModel { File = Attachment });
				path = media.Path;
			}
			// The face is recorded for the signed-in user, so User and its CurrentUser must be set
			// by now.
			var Result = await _service.AddMyFaceAsync(new FaceModel { AuthorID=User.CurrentUser.Id, AuthorType= AuthorType.Employee,FileName=path });
            if (Result.Success && Result.Data != null)
            {
				// Not awaited, so the message shows while the token refresh and navigation
				// continue.
				SuccessResult.DisplayMessagesAsync(AppResources.SuccessMessage);
                // The token is refreshed before leaving so the new face registration is reflected
                // in later requests.
                await _tokenProvider.RefreshAsync();
                await NavService.RouteBackAsync(args: new SuccessResult());
            }
            else
				await ErrorResult.DisplayMessagesAsync(AppResources.ErrorMessage);
		}
		catch (BusinessException ex)
		{
            await ErrorResult.DisplayMessagesAsync(ex.Message);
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
			await ErrorResult.DisplayMessagesAsync(AppResources.ErrorMessage);
		}

    }
}
