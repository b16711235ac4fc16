/*
 * Collects one required Notes field and submits it as a fixation salary request through
 * IEssService. The submit command first awaits ValidateAsync; when that reports false, no
 * FixationSalaryModel is built and no request is made.
 */
using System.ComponentModel.DataAnnotations;
using Lornetia.MobileApp.Core.Interrfaces;
using Lornetia.MobileApp.Shared.Models;
using Lornetia.MobileApp.Shared.Resx;
using CommunityToolkit.Mvvm.Input;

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
            if (!await ValidateAsync())
                return;
            var req = new FixationSalaryModel
            {
                Notes = Notes,
            };
            // The lambda uses the constructor parameter, the same instance kept in _service, and
            // SendAsync receives the call itself rather than its result, so SendAsync decides when
            // it runs.
            await SendAsync(() => service.RequestFixationSalary(req));
        });
    }
}
