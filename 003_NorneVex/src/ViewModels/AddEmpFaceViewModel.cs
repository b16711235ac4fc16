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
using NorneVex.Models;
using NorneVex.Utilities;
using NorneVex.Wrappers;
using Windows.Media.Capture;
using Windows.Storage;

namespace NorneVex.ViewModels;

public partial class AddEmpFaceViewModel : BaseViewModel 
{
	private readonly IEmployeeService _service;
	private readonly IFaceCaptureService _faceCaptureService;
	private readonly IAsyncRelayCommand _submitCommand;
	private readonly IAsyncRelayCommand _useCameraCommand;
	private StorageFile? attachment;

	public IAsyncRelayCommand SubmitCommand { get;}
	public IAsyncRelayCommand UseCameraCommand { get;}

    public EmployeesCollection Employees { get => employees; set => SetValue(ref employees, value); }

    /// <summary>
    /// Required here fails only when no employee wrapper is chosen.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Employees), ResourceType = typeof(AppResources))]
    public EmployeeWrapper EmployeeWrapper
	{
		get=> EmpWrapper;
		set=> SetValue(ref EmpWrapper, value);
	}
	[Display(Name = nameof(AppResources.EmpImage), ResourceType = typeof(AppResources))]
	public StorageFile? Attachment { get => attachment; set => SetValue(ref attachment, value); }

    public AddEmpFaceViewModel(IEmployeeService service, IFaceCaptureService faceCaptureService)
	{
		_service = service;
		_faceCaptureService = faceCaptureService;

		// The field _submitCommand is not assigned; the public property holds the command.
		SubmitCommand =Command(DoSumbitAsync);
		UseCameraCommand = Command(UsCameraAsync);
		
	}

    public override void Validate()
    {
		base.Validate();
    }

    async Task DoSumbitAsync()
	{
		try
		{
			// Validate runs before any upload, so a failing check stops the submit before the
			// network call only if ValidateObject throws.
			Validate();
			string? path = null;
			// The photo is optional at this point; with no attachment the face is submitted with a
			// null file name.
			if (attachment is not null)
			{
				var media = await _service.UploadMediaAsync(new MediaModel { File = Attachment });
				path = media.Path;
			}
			// The face is recorded for the employee at Employees.CurrentPosition, not for
			// EmployeeWrapper.
			var Result = await _service.AddEmployeeFaceAsync(new FaceModel { AuthorID=Employees.CurrentPosition.Id,AuthorType= AuthorType.Employee,FileName=path });
            if (Result.Success && Result.Data != null)
            {
				// This call is not awaited, so navigation starts while the success message is
				// still showing.
				SuccessResult.DisplayMessagesAsync(AppResources.SuccessMessage);
                // SuccessResult is passed back so the previous screen can react to the completed
                // registration.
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
