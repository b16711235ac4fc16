using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using NorneVex.Helpers.Commands;

namespace NorneVex.ViewModels;

public class FixationSalaryViewModel : BaseViewModel
{
    private readonly IEssService _service;

    public IAsyncRelayCommand SubmitCommand { get; }
    [Display(Name = nameof(AppResources.Notes), ResourceType = typeof(Lornetia.MobileApp.Shared.Resx.AppResources))]
    [Required(ErrorMessageResourceName = nameof(AppResources.Validation_Required), ErrorMessageResourceType = typeof(AppResources))]
    public string Notes
    {
        get; set => SetProperty(ref field, value);
    }
    public FixationSalaryViewModel(IEssService service)
    {
        _service = service;
        SubmitCommand = new AsyncRelayCommand(async () =>
        {
            // The request carries the whole cached user and the current local time as its
            // timestamp.
            var req = new FixationSalaryModel
            {
                Notes = Notes,
                User = await _service.GetCachedLoggedInUserAsync(),
                DateTime = DateTime.Now,
                IsDeferralVacationCumulativeHours = true
            };
            var res = await service.AddFixationSalaryReqeustAsync(req);
        });
    }
}
