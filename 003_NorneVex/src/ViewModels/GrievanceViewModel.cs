using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;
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
        // On load, the destinations call must succeed or throw. Its result is not assigned here,
        // so GrievanceDestinations is not set by this command.
        OnLoadedCommand = new AsyncRelayCommand(async () =>
        {
            await service.GetGrievanceDestinationsAsync().ExecuteAsync().GetInfoOrThrow();
        });

        SubmitCommand = new AsyncRelayCommand(async () =>
        {
            var grievance = new GrievanceModel()
            {
                Description = Description,
                Subject = Subject,
                DateTime = DateTime.Now,
                Destination = new() { Key = SelectedGrievanceDestination.SelectedDestination.Key },
                User = new()
                {
                    Number = (await service.GetCachedLoggedInUserAsync()).Number
                }
            };
            var res = await service.AddGrievanceRequestAsync(grievance);
        });
    }
}
