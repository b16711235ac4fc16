/*
 * Lets the user pick an employee who has no face registered yet, take a photo with the camera and
 * send it as that employee's face. Employees is filled once the page has loaded. The camera
 * command stores the captured file in Attachment. The submit command validates, converts the file
 * to a media model and sends it with the chosen employee's id. A success shows a notice and
 * navigates back; a null reply or a BusinessException shows a danger alert and leaves the page
 * open.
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
using NorneVex.Models;
using NorneVex.Wrappers;
using Windows.Storage;
using Windows.Media.Capture;

namespace NorneVex.ViewModels;

public partial class AddEmpFaceViewModel : BaseViewModel 
{
	private readonly IEmployeeService _service;
	private readonly IFaceCaptureService _faceCaptureService;
	private readonly IAsyncRelayCommand _submitCommand;
	private readonly IAsyncRelayCommand _useCameraCommand;
	private StorageFile? attachment;
	private List<EmployeeWrapper> employees;
	private EmployeeWrapper EmpWrapper;

	public IAsyncRelayCommand SubmitCommand { get;}
	public IAsyncRelayCommand UseCameraCommand { get;}

    /// <summary>
    /// The employees with no registered face, the ones the picker offers.
    /// </summary>
    public List<EmployeeWrapper> Employees { get => employees; set => SetValue(ref employees, value); }

    /// <summary>
    /// Required makes the submit's ValidateModel find the form invalid while no employee is chosen,
    /// so nothing is sent.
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

		SubmitCommand =AsyncCommand(DoSumbitAsync);
		UseCameraCommand = AsyncCommand(UsCameraAsync);
		// The base OnLoadedAsync runs this command. Each employee returned is wrapped, and the
		// whole list replaces Employees in one assignment rather than being added item by item.
		OnLoadedCommand = AsyncCommand(async () => Employees = [.. (await _service.GetAllEmployeesWithNoFaceId()).Select(e => new EmployeeWrapper(e))]);
		
	}

    /// <summary>
    /// Validate only runs the base attribute check, so ValidateModel checks just the annotated
    /// properties here.
    /// </summary>
    public override void Validate()
    {
		base.Validate();
    }

    async Task DoSumbitAsync()
	{
		try
		{
			// A failing check (no employee chosen) stops the submit before the network call.
			ValidateModel();
			if (!IsValid)
				return;
			// The photo is optional at this point; with no attachment the face is submitted with no
			// image, which the server refuses.
			var media = await Attachment.ConvertIntoMediaModelAsync();
			// The face is recorded for the chosen employee.
			var Result = await _service.AddEmployeeFaceRecognition(new EmployeeModel { Id = EmployeeWrapper.EmployeeId, Attachment = media });
            // A null reply counts as failure; any non-null reply counts as success.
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
            await NavService.ShowAlert(ex.Message, AlertType.Danger);
        }
		finally { IsBusy = false; }

		
    }
	async Task UsCameraAsync()
	{
		try
		{
			// A null result leaves any earlier Attachment in place.
			var result=await _faceCaptureService.CaptureFaceAsync();
            if (result != null)
            {
                this.Attachment = result;
            }
        }
		catch (Exception ex)
		{
			// Every capture failure shows the same generic alert; the exception's own message is
			// not shown.
			await NavService.ShowAlert(AppResources.OperationFailed, AlertType.Danger);
		}

    }
}
