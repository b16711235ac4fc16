/*
 * Collects a grievance form with a destination, subject and description, and sends it through
 * IEssService. The destination list is built once in the constructor from the same service and
 * filled when OnLoadedCommand runs. The submit command validates first, then copies Subject,
 * Description and the selected destination's Id into a GrievanceModel and hands the request call
 * to SendAsync.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;
using NorneVex.Models;
using NorneVex.Wrappers;
using Windows.Storage;


namespace NorneVex.ViewModels;

public class GrievanceViewModel : BaseViewModel
{
    private readonly IEssService _service;

    public IAsyncRelayCommand SubmitCommand { get; }
    public IAsyncRelayCommand<string> SearchGrievanceCommand { get; }

    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.DirectedTo), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public Lornetia.MobileApp.Shared.Models.GrievanceDestination GrievanceDestination
    {
        get; set => SetProperty(ref field, value);
    }
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Subject), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public string Subject
    {
        get; set => SetProperty(ref field, value);
    }
    [Display(Name = nameof(AppResources.Description), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Description
    {
        get; set => SetProperty(ref field, value);
    }
    public GrievanceDestinationCollection GrievanceDestinations
    {
        get;
        private set => SetProperty(ref field, value);
    }
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    [Display(Name = nameof(AppResources.Department_Name), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    public GrievanceDestinationWrapper SelectedGrievanceDestination
    {
        get; set => SetProperty(ref field, value);
    }

    public GrievanceViewModel(IEssService service)
    {
        _service = service;
        // Created here rather than on load, so the collection already exists when OnLoadedCommand
        // refreshes it; the private setter means only this class can replace it.
        GrievanceDestinations = new GrievanceDestinationCollection(service);
        // On load, the destinations call must succeed or throw.
        OnLoadedCommand = new AsyncRelayCommand(async () =>
        {
            await GrievanceDestinations.RefreshCommand.ExecuteAsync(null);
        });

        SubmitCommand = new AsyncRelayCommand(async () =>
        {
            // A false result from ValidateAsync ends the submit before any model is built or any
            // request is made.
            if (!await ValidateAsync())
                return;
            var grievance = new GrievanceModel()
            {
                Description = Description,
                Subject = Subject,
                DepartmentId = SelectedGrievanceDestination.Id,
            };
            // The lambda captures the constructor parameter, the same instance kept in _service,
            // and SendAsync receives the call rather than its result.
            await SendAsync(() => service.RequestGrievance(grievance));
        });
    }
}
